using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the scenes built by example/ through the stand-in's frame loop, as a player would.
/// </summary>
public abstract class Play
{
    protected readonly StringWriter printed = new StringWriter();

    /// <summary>
    /// Holds both avatars at the top, clear of the units below.
    /// </summary>
    protected static readonly string[] aloft = { "Vertical=1", "Vertical2=1" };

    static Play()
    {
        Scenes.Register();
    }

    protected void Begin(string scene, int seed = 1)
    {
        Random.InitState(seed);
        System.Console.SetOut(printed);
        Engine.Run(scene);
        Engine.Frame();
    }

    protected static void Frames(int count, params string[] held)
    {
        for (int i = 0; i < count; i++)
            Engine.Frame(held);
    }

    /// <summary>
    /// Holds the name for one frame, then lets go for one.
    /// </summary>
    protected static void Press(string name)
    {
        Engine.Frame(name);
        Engine.Frame();
    }

    protected static GameObject Find(string name) => Engine.objects.Find(each => each.name == name);

    protected static List<GameObject> All(string name) => Engine.objects.FindAll(each => each.name == name);

    protected static Vector3 At(string name) => Find(name).transform.position;

    protected static string Label(string name) => Find(name).GetComponent<Text>().text;

    protected static string Sprite(GameObject thing) => thing.GetComponent<SpriteRenderer>().sprite.name;

    protected static float HP(string bar) => Find(bar).GetComponent<Animator>().GetFloat("HP");

    protected static string Look(GameObject thing) => thing.GetComponent<Animator>().runtimeAnimatorController?.name;

    protected static void Tokens(int player, int tokens) => Object.FindObjectOfType<UIManager>().IncrementPoints(player, tokens);

    /// <summary>
    /// The vertical axis that brings an avatar towards a height.
    /// </summary>
    protected static string Steer(string avatar, string axis, float y) => axis + (At(avatar).y < y ? "=1" : "=0");
}
