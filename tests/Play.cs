/*
 * Gives the tests a shared harness: console output is captured in screen, Load builds and starts a
 * scene, and Press, Wait and Find drive frames and read state. Engine, Input and SceneManager are
 * static and shared, so the tests must not run in parallel.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays example/'s scenes on the stand-in engine with a fixed frame time.</summary>
public abstract class Play
{
    protected const float Step = 0.25f;
    protected readonly StringWriter screen = new StringWriter();

    protected Play()
    {
        Console.SetOut(screen);
    }

    protected static void Load(string scene)
    {
        Scenes.Register();
        // This flag is static, and a finished round leaves it false, so each test resets it.
        AudienceManager.shouldGetInput = true;
        SceneManager.LoadScene(scene);
        Engine.Frame(Step);
        // The scene is built only at the end of the first frame; the second frame runs its Awake,
        // Start and first Update.
        Engine.Frame(Step);
    }

    protected static bool Press(KeyCode key)
    {
        Input.Press(key);
        return Engine.Frame(Step);
    }

    protected static void Wait(float seconds)
    {
        for (float t = 0; t < seconds; t += Step)
        {
            Engine.Frame(Step);
        }
    }

    protected static T Find<T>() where T : Component
    {
        return Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);
    }

    protected static AudienceColumn Target
    {
        get { return Find<AudienceManager>().columns.Single(c => c.isTarget); }
    }

    protected string LastLine
    {
        get { return screen.ToString().TrimEnd().Split('\n').Last(); }
    }
}
