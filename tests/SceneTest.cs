using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine's state is one, as in a running game: the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts in a freshly loaded scene of the game's build list, with time running.
/// </summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        Host.sceneNames = new[] { "Menu", "Options", "Level_Tuto", "Level_1", "Level_2", "Victoire", "Mort" };
        SceneManager.LoadScene(0);
        Host.Frame(0f);
        Time.timeScale = 1f;
        Host.quit = false;
    }

    protected static T Add<T>(string name, Vector3 position = default, string tag = "Untagged") where T : Component
    {
        var g = new GameObject(name) { tag = tag };
        g.transform.position = position;
        return g.AddComponent<T>();
    }

    /// <summary>A sphere collider, tagged, where the scene puts it.</summary>
    protected static SphereCollider Body(string name, Vector3 position, string tag = "Untagged", bool trigger = false)
    {
        SphereCollider body = Add<SphereCollider>(name, position, tag);
        body.isTrigger = trigger;
        return body;
    }

    /// <summary>The player, with its health bar's fill.</summary>
    protected static Image PlayerHealthBar(out PlayerHealth health)
    {
        health = Body("Player", new Vector3(0f, 1f, 0f), "Player").gameObject.AddComponent<PlayerHealth>();
        HealthBar bar = Add<HealthBar>("Health bar");
        Image fill = bar.gameObject.AddComponent<Image>();
        Host.Set(bar, "healthbarSprite", fill);
        Host.Set(health, "healthbar", bar);
        return fill;
    }

    protected static void Frames(int count, float seconds = 0.25f)
    {
        for (int i = 0; i < count; i++)
        {
            Host.Frame(seconds);
        }
    }

    /// <summary>Presses the key for one frame, then lets it go.</summary>
    protected static void Tap(KeyCode key)
    {
        Host.Press(key);
        Host.Frame(0.25f);
        Host.Release(key);
    }

    protected static string Logged(Action act)
    {
        TextWriter console = Console.Out;
        var log = new StringWriter();
        Console.SetOut(log);
        try
        {
            act();
        }
        finally
        {
            Console.SetOut(console);
        }
        return log.ToString();
    }

    protected static int ActiveScene => SceneManager.GetActiveScene().buildIndex;
}
