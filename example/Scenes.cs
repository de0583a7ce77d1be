/*
 * Builds each scene in code when Engine builds it by name: the builders create objects that join
 * the running scene at once, add their components and fill the scripts' public fields. Prototypes
 * come from Engine.Prefab, which keeps them out of the scene, so they only act once a script
 * copies them. The helpers return their target so calls nest, as in Picture(Box(Make(...))).
 * Placeholders runs after a script's fields are set by hand, because it only fills fields that are
 * still null.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scenes the scripts load, built in code as the scene files would hold them, with blank
/// placeholders for the art and sounds.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Register has to run before Engine.Run, since Build throws ArgumentException for a name it
    /// does not hold. The two win scenes build nothing, so after loading one only the objects
    /// marked kept remain.
    /// </summary>
    public static void Register()
    {
        Engine.scenes["Intro"] = Intro;
        Engine.scenes["TitleScreen"] = TitleScreen;
        Engine.scenes["Gameplay"] = Gameplay;
        Engine.scenes["PlayerOneWins"] = () => { };
        Engine.scenes["PlayerTwoWins"] = () => { };
    }

    static void Intro()
    {
        GameObject story = Make("StoryText", 0f, 0f);
        story.AddComponent<Text>();
        story.AddComponent<textScript>();
        GameObject panel = Make("Panel", 0f, 0f);
        Animate(panel, "IntroPanels");
        panel.AddComponent<introScript>();
    }

    static void TitleScreen()
    {
        TitleScreenScript title = Make("TitleScreen", 0f, 0f).AddComponent<TitleScreenScript>();
        title.titleOne = Picture(Make("TitleOne", 0f, 0f), "titleOne");
        title.titleTwo = Picture(Make("TitleTwo", 0f, 0f), "titleTwo");
    }

    static void Gameplay()
    {
        Make("Main Camera", 0f, 0f).AddComponent<Camera>().orthographicSize = 5f;
        GameObject manager = Make("GameManager", 0f, 0f);
        manager.AddComponent<AudioSource>();
        GameManagerScript game = manager.AddComponent<GameManagerScript>();
        game.pauseScreen = Picture(Make("PauseScreen", 0f, 0f), "pauseScreen");
        // The pause screen starts hidden, and the pause test expects it to show only after Escape.
        game.pauseScreen.GetComponent<SpriteRenderer>().enabled = false;
        game.pausedText = Make("PausedText", 0f, 2f).AddComponent<Text>();
        UIManager ui = Make("UIManager", 0f, 0f).AddComponent<UIManager>();
        ui.pOnePointsText = Make("P1Tokens", -6f, 4.5f).AddComponent<Text>();
        ui.pTwoPointsText = Make("P2Tokens", 6f, 4.5f).AddComponent<Text>();
        // Each wave is tagged with its own name and gets a sprite of that name.
        foreach (string wave in new[] { "BackWave", "MidWave", "FrontWave" })
        {
            Picture(Make(wave, 0f, 0f, wave), wave).AddComponent<BackgroundScript>();
        }

        // Both avatars start at y 1, player one at x -4 and player two at x 0.
        Player1 one = Avatar("Player1", "Surfer", -4f).AddComponent<Player1>();
        Player2 two = Avatar("Player2", "Doppel", 0f).AddComponent<Player2>();
        // Only player one goes through Placeholders, so player two gets its sound fields by
        // reusing player one's prototypes. This must come after Placeholders, because before it
        // those fields are still null.
        Placeholders(one);
        (two.sfxWipeout, two.sfxYay, two.sfxNo) = (one.sfxWipeout, one.sfxYay, one.sfxNo);
        (two.sfxOuch1, two.sfxOuch2, two.sfxOuch3) = (one.sfxOuch1, one.sfxOuch2, one.sfxOuch3);

        // A single particle prototype is handed to every script that has a particle field.
        GameObject particle = Particle();
        spawnWeb spawner = Make("WebSpawner", 0f, 0f).AddComponent<spawnWeb>();
        // The package prototype keeps the sprite "neutral", which the web tests use to tell
        // packages that have not been caught yet.
        spawner.website = Picture(Box(Engine.Prefab("Package"), 1f, 1f, true), "neutral");
        Placeholders(spawner.website.AddComponent<websiteSc>(), particle);
        spawner.obstacle = Picture(Box(Engine.Prefab("Obstacle"), 1f, 1f, true), "obstacle");
        spawner.obstacle.tag = "Obstacle";
        // This adds an Animator with no controller, because Placeholders fills only the script's
        // fields and not the animator's.
        Animate(spawner.obstacle, null);
        Placeholders(spawner.obstacle.AddComponent<obstacle>(), particle);

        // Units spawn at (-7, -4) and (7, -4), the x values the unit tests assert.
        VirusSpawnScript units = Make("VirusSpawner", 0f, 0f).AddComponent<VirusSpawnScript>();
        units.Email = Make("Email", -7f, -4f).transform;
        units.Fire = Make("Fire", 7f, -4f).transform;
        units.Virus = Unit("virus", particle);
        units.Virus2 = Unit("virus2", particle);
        Placeholders(units);

        Inbox("Player1", -8.5f, particle);
        Inbox("Player2", 8.5f, particle);
    }

    /// <summary>
    /// GameObject's constructor adds the object to Engine.objects, so whatever Make returns is
    /// already in the running scene. The tag initializer runs after that constructor.
    /// </summary>
    static GameObject Make(string name, float x, float y, string tag = "Untagged")
    {
        GameObject made = new GameObject(name) { tag = tag };
        made.transform.position = new Vector3(x, y, 0f);
        return made;
    }

    static GameObject Picture(GameObject target, string sprite)
    {
        target.AddComponent<SpriteRenderer>().sprite = new Sprite { name = sprite };
        return target;
    }

    static GameObject Animate(GameObject target, string controller)
    {
        Animator animator = target.AddComponent<Animator>();
        // A null controller name leaves the controller null rather than naming a placeholder.
        animator.runtimeAnimatorController = controller == null ? null : new RuntimeAnimatorController { name = controller };
        return target;
    }

    static GameObject Box(GameObject target, float width, float height, bool trigger)
    {
        // In Engine's Physics, any pair that includes a trigger gets OnTriggerEnter2D and then
        // OnTriggerStay2D. Two solid boxes get a single OnCollisionEnter2D.
        BoxCollider2D box = target.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = trigger;
        return target;
    }

    /// <summary>
    /// An avatar: a body with a solid box, tagged for the other avatar, and a child trigger tagged
    /// for the packages.
    /// </summary>
    static GameObject Avatar(string tag, string boardTag, float x)
    {
        // The avatar is named and tagged with the player tag and has a solid 1×1 box. Its
        // Rigidbody2D makes its boxes count in Engine's Touch.
        GameObject avatar = Picture(Box(Make(tag, x, 1f, tag), 1f, 1f, false), tag);
        avatar.AddComponent<Rigidbody2D>();
        // The child trigger is smaller, 0.8×0.8, and tagged "Surfer" or "Doppel".
        // Transform.position returns the parent's position, so the child follows the avatar. Touch
        // skips parent–child pairs, and Tell passes the child's physics messages on to the
        // avatar's scripts as well.
        Box(Make(boardTag, x, 1f, boardTag), 0.8f, 0.8f, true).transform.parent = avatar.transform;
        return avatar;
    }

    static GameObject Unit(string tag, GameObject particle)
    {
        // Engine.Prefab leaves the tag as "Untagged", so the unit's tag is set on the next line.
        GameObject unit = Animate(Box(Engine.Prefab(tag), 1f, 1.28f, true), null);
        unit.tag = tag;
        unit.AddComponent<Rigidbody2D>();
        VirusScript script = unit.AddComponent<VirusScript>();
        // The resetter prototype has the same 1×1.28 box as the unit and the tag "resetter".
        script.resetter = Box(Engine.Prefab("Resetter"), 1f, 1.28f, true);
        script.resetter.tag = "resetter";
        Placeholders(script, particle);
        return unit;
    }

    static void Inbox(string tag, float x, GameObject particle)
    {
        // This makes Player1Inbox or Player2Inbox at (x, -4), tagged with the player tag, with its
        // health bar 1.5 higher. The tests find the bar by the name tag+"HealthBar".
        InboxScript inbox = Picture(Box(Make(tag + "Inbox", x, -4f, tag), 1f, 2f, true), "inbox").AddComponent<InboxScript>();
        inbox.healthbar = Animate(Make(tag + "HealthBar", x, -2.5f), "HealthBar");
        inbox.fanfare = Engine.Prefab("Fanfare");
        inbox.fanfare.AddComponent<AudioSource>();
        inbox.fanfare.AddComponent<FanfareScript>();
        Placeholders(inbox, particle);
    }

    static GameObject Particle()
    {
        GameObject particle = Picture(Engine.Prefab("Particle"), "particle");
        particle.AddComponent<ParticleScript>();
        return particle;
    }

    /// <summary>
    /// The prototype is named after the field, for example sfxWipeout. The tests count the copies
    /// by these names.
    /// </summary>
    static GameObject Sound(string name)
    {
        GameObject sound = Engine.Prefab(name);
        sound.AddComponent<AudioSource>();
        sound.AddComponent<SFXScript>();
        return sound;
    }

    /// <summary>
    /// Fills every empty art, sound and particle field of a script with its blank placeholder,
    /// named after the field.
    /// </summary>
    static void Placeholders(MonoBehaviour script, GameObject particle = null)
    {
        // GetFields() with no flags returns public fields only, so private fields are never
        // filled. Type checks come before name checks, which means an "sfx" field of type Sprite
        // still gets a Sprite. A field named particle receives the argument, which stays null when
        // the call leaves it out.
        foreach (FieldInfo field in script.GetType().GetFields())
        {
            if (field.GetValue(script) != null)
                continue;
            if (field.FieldType == typeof(Sprite))
                field.SetValue(script, new Sprite { name = field.Name });
            else if (field.FieldType == typeof(RuntimeAnimatorController))
                field.SetValue(script, new RuntimeAnimatorController { name = field.Name });
            else if (field.Name.StartsWith("sfx"))
                field.SetValue(script, Sound(field.Name));
            else if (field.Name == "particle")
                field.SetValue(script, particle);
        }
    }
}
