/*
 * Tests purchase, damage and pickup rules by playing the Gameplay scene one frame at a time. Each
 * case restarts the scene through Begin, grants tokens through UIManager, and feeds held inputs to
 * Engine.Frame. It then checks the objects that were spawned, the token labels, the animator
 * values and the printed console output.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class RuleTests : Play
{
    [Fact]
    public void EachUnitCostsItsPriceAndTooFewTokensBuyNothing()
    {
        // Each tuple holds the buy button, the token price, the x distance the unit should cover
        // over the 41 frames below, and its expected animator controller name.
        var units = new[] { ("Virus", 50, 0.75f, "virus"), ("Bot", 150, 0.2f, "bot"), ("Pasta", 100, 0.5f, "pasta"), ("Spam", 100, 0.5f, "spam"), ("Horse", 200, 0.5f, "horse") };
        foreach ((string button, int price, float speed, string look) in units)
        {
            // The scene restarts for every unit so tokens and units from the previous pass do not
            // carry over.
            Begin("Gameplay");
            Tokens(1, price - 1);
            Tokens(2, price - 1);
            List<GameObject> earlier = Engine.objects.ToList();
            Press(button);
            Press(button + "2");
            // Units of every kind spawn under the names virus and virus2, so with one token short,
            // no such object and no sfx object may appear.
            Assert.DoesNotContain(Engine.objects.Except(earlier), each => each.name.StartsWith("virus") || each.name == "sfx");
            Assert.Equal("P2 TOKENS: " + (price - 1), Label("P2Tokens"));
            Tokens(1, 1);
            Tokens(2, 1);
            earlier = Engine.objects.ToList();
            Press(button);
            Engine.Frame(button + "2");
            Assert.Equal(2, Engine.objects.Except(earlier).Count(each => each.name == "sfx"));
            // Last picks the newest unit, since all units share the same name.
            GameObject one = All("virus").Last(), two = All("virus2").Last();
            float x = one.transform.position.x;
            Frames(41);
            Assert.Equal("P1 TOKENS: 0", Label("P1Tokens"));
            Assert.Equal("P2 TOKENS: 0", Label("P2Tokens"));
            Assert.Equal(look, Look(one));
            Assert.Equal(look, Look(two));
            Assert.Equal(x + speed, one.transform.position.x, 3);
            // Player two's unit must move towards lower x by the same speed.
            Assert.Equal(7f - speed, two.transform.position.x, 3);
        }
    }

    [Fact]
    public void HorsesPassUnhurtAndInboxesCountOnlyRivalUnits()
    {
        Begin("Gameplay");
        Tokens(1, 200);
        Tokens(2, 50);
        Press("Horse");
        Press("Virus2");
        Frames(40, "Horizontal=-1");
        Assert.Empty(All("sfxHPDamaged"));
        Assert.Equal(0f, HP("Player1HealthBar"));
        // Runs until both units are gone, with a frame cap so the test cannot loop forever.
        while ((Find("virus") ?? Find("virus2")) != null && Time.frameCount < 1600)
            Engine.Frame(aloft);
        Assert.Null(Find("Resetter"));
        Assert.Equal(2f, HP("Player1HealthBar"));
        Assert.Equal(2f, HP("Player2HealthBar"));
    }

    /// <summary>
    /// Player one rams player two just before a package reaches it, so player two falls dead
    /// through the package.
    /// </summary>
    [Fact]
    public void ADeadAvatarCatchesNothing()
    {
        Begin("Gameplay", 4);
        Frames(62, "Vertical=0.2", "Vertical2=0.2");
        GameObject found = Find("Package");
        Transform package = found.transform;
        float x = package.position.x;
        bool dash = false;
        while (package.position.x > -1f)
        {
            float step = x - package.position.x, above = package.position.y + 1.2f;
            x = package.position.x;
            // The |= latches dash, so once player one starts ramming it keeps holding Horizontal=1
            // until the package passes.
            dash |= x - At("Player2").x < 1.2f + 16 * step;
            Engine.Frame(Steer("Player1", "Vertical", above), Steer("Player2", "Vertical2", above), dash ? "Horizontal=1" : "");
        }
        Assert.Equal("hooh\npoop\n", printed.ToString());
        Assert.Equal("neutral", Sprite(found));
        Assert.Equal("P2 TOKENS: 0", Label("P2Tokens"));
    }
}
