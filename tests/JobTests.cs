/*
 * xUnit tests that open a scene with Begin, run the stub engine frame by frame with held keys and
 * axes, and check what the game's scripts leave behind: names, positions, labels, sprites, sound
 * objects and printed text. Each loop that waits for an event also stops at a frame cap, so an
 * event that never comes fails an assertion instead of hanging the run. Where a Begin call passes
 * a second number, the expected outcomes hold for that value.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class JobTests : Play
{
    /// <summary>
    /// Nine Space presses in all get the intro to the title screen. After the first press the text
    /// reads "Yo" and the panel's sceneNum is 1. After the third the text reads "\"I" and sits at y
    /// -348.
    /// </summary>
    [Fact]
    public void IntroTypesALinePerSpaceThenLoadsTheTitle()
    {
        Begin("Intro");
        Press("Space");
        Assert.Equal("Yo", Label("StoryText"));
        Assert.Equal(1, Find("Panel").GetComponent<Animator>().GetInteger("sceneNum"));
        Press("Space");
        Press("Space");
        Assert.Equal("\"I", Label("StoryText"));
        Assert.Equal(-348f, At("StoryText").y);
        for (int i = 3; i < 9; i++)
            Press("Space");
        Assert.Equal("TitleScreen", Engine.scene);
    }

    /// <summary>
    /// The stub's fixed step is 1/60 s, so 150 frames are 2.5 seconds. TitleOne is off at frame
    /// 150, on again by 160 and off by 280. Escape only sets Engine.quit through Application.Quit
    /// and nothing here stops the frames, so the later Space press still loads Gameplay.
    /// </summary>
    [Fact]
    public void TitleSwapsPicturesStartsTheMatchAndQuits()
    {
        Begin("TitleScreen");
        bool One() => Find("TitleOne").GetComponent<SpriteRenderer>().enabled;
        Frames(150);
        Assert.False(One());
        Frames(10);
        Assert.True(One());
        Frames(120);
        Assert.False(One());
        Press("Escape");
        Assert.True(Engine.quit);
        Assert.Contains("Quit Game", printed.ToString());
        Press("Space");
        Assert.Equal("Gameplay", Engine.scene);
    }

    [Fact]
    public void PauseFreezesPlayAndDimsTheMusicUntilEscapeAgain()
    {
        // Tokens(1, 100) pays for one unit before the pause. The snapshot pairs names with Vector3
        // values, and the comparison checks them field by field. It fails if any listed object
        // moves, appears or vanishes, which includes a second unit bought by the Virus press while
        // paused.
        Begin("Gameplay", 3);
        Tokens(1, 100);
        Press("Virus");
        while (Find("Obstacle") == null && Time.frameCount < 600)
            Engine.Frame();
        Engine.Frame();
        Press("Escape");
        Assert.Equal(0.2f, Find("GameManager").GetComponent<AudioSource>().volume);
        Assert.True(Find("PauseScreen").GetComponent<SpriteRenderer>().enabled);
        Assert.Equal("PAUSED", Label("PausedText"));
        string[] still = { "Player1", "Player2", "Package", "Obstacle", "virus" };
        var before = Engine.objects.Where(each => still.Contains(each.name)).Select(each => (each.name, each.transform.position)).ToList();
        Press("Virus");
        Frames(100);
        Assert.Equal(before, Engine.objects.Where(each => still.Contains(each.name)).Select(each => (each.name, each.transform.position)));
        Press("Escape");
        Assert.Equal(1f, Find("GameManager").GetComponent<AudioSource>().volume);
        Assert.False(Find("PauseScreen").GetComponent<SpriteRenderer>().enabled);
        Assert.Equal("", Label("PausedText"));
        Frames(50);
        // Fifty frames after unpausing, the package must have moved along x again.
        Assert.NotEqual(before.First(each => each.name == "Package").position.x, At("Package").x);
    }

    /// <summary>
    /// The labels show the new counts only after one more frame has run.
    /// </summary>
    [Fact]
    public void TokenLabelsFollowTheCounts()
    {
        Begin("Gameplay");
        Tokens(2, 30);
        Engine.Frame();
        Assert.Equal("P1 TOKENS: 0", Label("P1Tokens"));
        Assert.Equal("P2 TOKENS: 30", Label("P2Tokens"));
    }

    /// <summary>
    /// One unit costs 50 here, since 50 tokens drop to 0 after one purchase. Each unit appears at
    /// its side's spawn point, x -7 or 7, and each purchase adds one sound object.
    /// </summary>
    [Fact]
    public void BuyingAUnitSpendsTokensAndPutsItAtTheSpawnPoint()
    {
        Begin("Gameplay");
        Tokens(1, 50);
        Tokens(2, 50);
        Press("Virus");
        Press("Virus2");
        Assert.Equal("P1 TOKENS: 0", Label("P1Tokens"));
        Assert.Equal("P2 TOKENS: 0", Label("P2Tokens"));
        Assert.Equal(-7f, At("virus").x);
        Assert.InRange(At("virus").y, -4.5f, -3.25f);
        Assert.Equal(7f, At("virus2").x);
        Assert.Equal(2, All("sfx").Count);
    }

    /// <summary>
    /// Ten frames move the layers 0.5, 1 and 1.5 units, which is 0.05, 0.1 and 0.15 per frame.
    /// After 130 frames at 0.15 the front layer would be at -19.5, so a value between 17 and 18.5
    /// shows it jumped back to the right.
    /// </summary>
    [Fact]
    public void BackgroundLayersScrollAtTheirOwnSpeedsAndWrap()
    {
        Begin("Gameplay");
        float back = At("BackWave").x, mid = At("MidWave").x, front = At("FrontWave").x;
        Frames(10);
        Assert.Equal(back - 0.5f, At("BackWave").x, 3);
        Assert.Equal(mid - 1f, At("MidWave").x, 3);
        Assert.Equal(front - 1.5f, At("FrontWave").x, 3);
        Frames(120);
        Assert.InRange(At("FrontWave").x, 17f, 18.5f);
    }
}

/// <summary>
/// The surf test traces each phase of the avatars. Thirty frames of steering move player one from x
/// -4 to -7.89 and player two from 0 to 5.89, with both rising from y 1 to 3.79. Holding Vertical=1
/// then adds 0.2 a frame until y stops at 6. Steering the avatars into each other prints two lines.
/// While wiped out they turn and drift left, then slide back to x -7 with angle 0. Only later do
/// two wipeout sounds and two "no" sounds appear.
/// </summary>
public class SurfTests : Play
{
    [Fact]
    public void AvatarsSteerCollideDieAndSlideBackIn()
    {
        Begin("Gameplay");
        Frames(30, "Horizontal=-1", "Vertical=0.2", "Horizontal2=1", "Vertical2=0.2");
        Assert.Equal(-7.89f, At("Player1").x, 2);
        Assert.Equal(5.89f, At("Player2").x, 2);
        Assert.Equal(3.79f, At("Player1").y, 2);
        Assert.Equal(3.79f, At("Player2").y, 2);
        Frames(6, "Vertical=1", "Vertical2=1");
        float y = At("Player1").y;
        Frames(1, "Vertical=1", "Vertical2=1");
        Assert.Equal(y + 0.2f, At("Player1").y, 3);
        Frames(20, "Vertical=1", "Vertical2=1");
        Assert.Equal(6f, At("Player1").y, 3);
        Assert.Equal(6f, At("Player2").y, 3);
        Assert.Equal("", printed.ToString());
        Frames(33, "Horizontal=1", "Horizontal2=-1", "Vertical=1", "Vertical2=1");
        Assert.Equal("hooh\npoop\n", printed.ToString());
        float angle = Find("Player1").transform.rotation.angle;
        Frames(70);
        Assert.NotEqual(angle, Find("Player1").transform.rotation.angle);
        Assert.InRange(At("Player1").x, -15f, -7.1f);
        Assert.InRange(At("Player2").x, -15f, -7.1f);
        Frames(80);
        Assert.Equal(-7f, At("Player1").x, 1);
        Assert.Equal(0f, Find("Player1").transform.rotation.angle);
        Assert.Empty(All("sfxWipeout"));
        Frames(40);
        Assert.Equal(2, All("sfxWipeout").Count);
        Assert.Equal(2, All("sfxNo").Count);
    }
}

public class WebTests : Play
{
    /// <summary>
    /// The test runs 1000 frames and records the frames where packages or obstacles first appear.
    /// Every such frame must include a Package. The gaps between the first eight arrivals shrink
    /// from 62 frames to 31. The `left` variable keeps the lowest x any of them reached, and fewer
    /// than half remain at the end.
    /// </summary>
    [Fact]
    public void PackagesComeFasterBringSomeObstaclesAndLeaveOnTheLeft()
    {
        Begin("Gameplay");
        HashSet<GameObject> seen = new HashSet<GameObject>();
        List<int> arrivals = new List<int>();
        float left = 0f;
        while (Time.frameCount < 1000)
        {
            Engine.Frame();
            List<GameObject> come = Engine.objects.Where(each => (each.name == "Package" || each.name == "Obstacle") && seen.Add(each)).ToList();
            if (come.Any())
            {
                Assert.Contains(come, each => each.name == "Package");
                arrivals.Add(Time.frameCount);
            }
            left = Engine.objects.Where(seen.Contains).Select(each => each.transform.position.x).Append(left).Min();
        }
        Assert.Equal(new[] { 62, 56, 50, 43, 37, 31, 31 }, arrivals.Zip(arrivals.Skip(1), (a, b) => b - a).Take(7));
        Assert.Contains(seen, each => each.name == "Obstacle");
        Assert.InRange(left, -8.89f, -8.5f);
        Assert.True(Engine.objects.Count(seen.Contains) < seen.Count / 2);
    }

    /// <summary>
    /// The nearest package still to catch ahead of the avatar.
    /// </summary>
    static GameObject Ahead(string avatar) => All("Package").Where(each => Sprite(each) == "neutral" && each.transform.position.x > At(avatar).x - 0.5f)
        .OrderBy(each => each.transform.position.x).FirstOrDefault();

    /// <summary>
    /// Both avatars ride towards the next package; player two stops once it has caught one.
    /// </summary>
    static void Surf(System.Func<bool> until)
    {
        while (!until() && Time.frameCount < 600)
        {
            // Player two is steered only while its label still reads 0 tokens. Otherwise the call
            // holds the empty name, which presses nothing. With no package ahead, both avatars aim
            // at y 1.
            Engine.Frame(Steer("Player1", "Vertical", Ahead("Player1")?.transform.position.y ?? 1f),
                Label("P2Tokens") == "P2 TOKENS: 0" ? Steer("Player2", "Vertical2", Ahead("Player2")?.transform.position.y ?? 1f) : "");
        }
    }

    /// <summary>
    /// With this Begin value, player two catches a package first. That package's sprite turns to a
    /// "bad…" name and player two gets 10 tokens. The caught package is higher 5 frames later and
    /// below its catch height by 25. Player one's later catch gives a "good…" sprite.
    /// </summary>
    [Fact]
    public void LivePlayersCatchPackagesForTenTokens()
    {
        Begin("Gameplay", 24);
        Surf(() => Label("P2Tokens") != "P2 TOKENS: 0");
        GameObject bad = All("Package").Single(each => Sprite(each) != "neutral");
        Assert.StartsWith("bad", Sprite(bad));
        Assert.Equal("P1 TOKENS: 0", Label("P1Tokens"));
        Assert.Equal("P2 TOKENS: 10", Label("P2Tokens"));
        Assert.NotEmpty(All("Particle"));
        Assert.NotEmpty(All("sfxCollect"));
        float y = bad.transform.position.y;
        int caught = Time.frameCount;
        Surf(() => Time.frameCount == caught + 5);
        Assert.True(bad.transform.position.y > y);
        Surf(() => Time.frameCount == caught + 25);
        Assert.True(bad.transform.position.y < y);
        Surf(() => Label("P1Tokens") != "P1 TOKENS: 0");
        Assert.Equal("P1 TOKENS: 10", Label("P1Tokens"));
        Assert.Contains(All("Package"), each => Sprite(each).StartsWith("good"));
        Assert.NotEmpty(All("Particle"));
    }

    /// <summary>
    /// With 12 the touched obstacle turns out to be the troll: it switches to "trollAnim" and
    /// stays, with no obstacle sound or particle. With 13 the obstacle vanishes and leaves both of
    /// those behind. Player one is steered up until an obstacle exists, then at its height until a
    /// sfxOuch object appears.
    /// </summary>
    [Theory]
    [InlineData(13, false)]
    [InlineData(12, true)]
    public void ObstaclesKillOnTouchAndAllButTheTrollVanish(int seed, bool troll)
    {
        Begin("Gameplay", seed);
        while (Find("Obstacle") == null && Time.frameCount < 400)
            Engine.Frame(Steer("Player1", "Vertical", 1f));
        GameObject obstacle = Find("Obstacle");
        while (!Engine.objects.Any(each => each.name.StartsWith("sfxOuch")) && Time.frameCount < 400)
            Engine.Frame(Steer("Player1", "Vertical", obstacle.transform.position.y));
        Engine.Frame();
        Assert.Equal(troll, Look(obstacle) == "trollAnim");
        Assert.Equal(troll, Engine.objects.Contains(obstacle));
        Assert.Equal(troll, !All("sfxObstacle").Any());
        Assert.Equal(troll, !All("Particle").Any());
    }
}

public class UnitTests : Play
{
    /// <summary>
    /// The unit bought with Bot stays still for 37 frames and is 0.2 further right by frame 40,
    /// while virus2 has already moved 0.75 left. Once virus2 is gone, a Resetter and a Particle
    /// exist. The same unit then keeps moving right.
    /// </summary>
    [Fact]
    public void UnitsStepTowardsTheRivalFightAndTheWinnerMovesOn()
    {
        Begin("Gameplay");
        Tokens(1, 150);
        Tokens(2, 50);
        Press("Bot");
        Press("Virus2");
        GameObject bot = Find("virus");
        float x = At("virus").x, rival = At("virus2").x;
        Frames(37);
        Assert.Equal(x, At("virus").x);
        Frames(3);
        Assert.Equal(x + 0.2f, At("virus").x, 3);
        Assert.Equal(rival - 0.75f, At("virus2").x, 3);
        while (Find("virus2") != null && Time.frameCount < 900)
            Engine.Frame();
        Assert.NotNull(Find("Resetter"));
        Assert.NotNull(Find("Particle"));
        x = At("virus").x;
        Frames(80);
        Assert.True(At("virus").x > x);
        Assert.Same(bot, Find("virus"));
    }

    /// <summary>
    /// Player one's avatar is held right and steered to y 3 for 50 frames. After another 60 frames,
    /// virus2 keeps the same x for 200 more.
    /// </summary>
    [Fact]
    public void TheRivalsAvatarStopsAUnit()
    {
        Begin("Gameplay");
        Tokens(2, 50);
        Press("Virus2");
        while (Time.frameCount < 50)
            Engine.Frame("Horizontal=1", Steer("Player1", "Vertical", 3f));
        Frames(60);
        float x = At("virus2").x;
        Frames(200);
        Assert.Equal(x, At("virus2").x);
    }

    /// <summary>
    /// 450 tokens are nine units at 50 each. After the bar's value reaches 16, exactly one unit of
    /// that kind is left and the scene is still Gameplay. The win scenes build nothing, and a load
    /// removes objects not marked kept, so Fanfare must survive the load or be made after it.
    /// </summary>
    [Theory]
    [InlineData("Virus2", "Player1HealthBar", "PlayerTwoWins")]
    [InlineData("Virus", "Player2HealthBar", "PlayerOneWins")]
    public void NineHitsOnAnInboxWinTheMatchForTheRival(string unit, string bar, string winner)
    {
        Begin("Gameplay");
        Tokens(1, 450);
        Tokens(2, 450);
        for (int i = 0; i < 9; i++)
            Press(unit);
        while (HP(bar) < 16 && Time.frameCount < 1200)
            Engine.Frame(aloft);
        Assert.Equal(16f, HP(bar));
        Assert.Single(All(unit.ToLower()));
        Assert.Equal("Gameplay", Engine.scene);
        while (Engine.scene == "Gameplay" && Time.frameCount < 1200)
            Engine.Frame(aloft);
        Assert.Equal(winner, Engine.scene);
        Assert.NotNull(Find("Fanfare"));
    }

    /// <summary>
    /// The sound starts in the frame after its purchase and gets a pitch between -0.5 and 0.6. It
    /// is still there 119 frames later and gone one frame after that. Destroy counts 60 frames a
    /// second, so that is a two-second delay. The particle goes the same way after one second.
    /// </summary>
    [Fact]
    public void EffectsRemoveThemselves()
    {
        Begin("Gameplay");
        Tokens(1, 50);
        Tokens(2, 50);
        Press("Virus");
        Engine.Frame("Virus2");
        GameObject sound = All("sfx").Last();
        Engine.Frame();
        Assert.NotEqual(1f, sound.GetComponent<AudioSource>().pitch);
        Assert.InRange(sound.GetComponent<AudioSource>().pitch, -0.5f, 0.6f);
        Frames(119);
        Assert.Contains(sound, Engine.objects);
        Engine.Frame();
        Assert.DoesNotContain(sound, Engine.objects);
        while (Find("Particle") == null && Time.frameCount < 900)
            Engine.Frame();
        GameObject particle = Find("Particle");
        Frames(60);
        Assert.Contains(particle, Engine.objects);
        Engine.Frame();
        Assert.DoesNotContain(particle, Engine.objects);
    }
}
