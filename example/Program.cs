// The start of the game: does the Unity engine's part on the stand-in of stubs/UnityEngine. It
// builds the two scenes in code as the editor would have saved them, loads the title scene and runs
// about 60 frames a second, with Space and Escape read from the console.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Scenes
{
    /// <summary>Puts both scenes in the build.</summary>
    public static void Register()
    {
        SceneManager.scenes["title"] = Title;
        SceneManager.scenes["test"] = Test;
    }

    public static void Title()
    {
        GameObject title = new GameObject("Title");
        title.AddComponent<Title>();
        title.AddComponent<EscapeQuit>();
    }

    public static void Test()
    {
        GameObject game = new GameObject("Game");
        game.AddComponent<EscapeQuit>();
        score theScore = game.AddComponent<score>();
        theScore.maxScores = 5;
        theScore.aSource = game.AddComponent<AudioSource>();
        theScore.goodClip = new AudioClip { name = "good" };
        theScore.badClip = new AudioClip { name = "bad" };
        game.AddComponent<noise>();
        game.AddComponent<ballpath>();

        GameObject column = Prefab("Column");
        AudienceColumn audienceColumn = column.AddComponent<AudienceColumn>();
        audienceColumn.parentObject = new GameObject("Members");
        audienceColumn.parentObject.transform.parent = column.transform;
        audienceColumn.dummyObjects = new GameObject[3];
        for (int i = 0; i < audienceColumn.dummyObjects.Length; i++)
        {
            GameObject member = new GameObject("Member");
            member.transform.parent = audienceColumn.parentObject.transform;
            member.transform.localPosition = new Vector3(0, i * 2, i);
            member.AddComponent<AudienceMember>().displayRenderer = member.AddComponent<Renderer>();
            audienceColumn.dummyObjects[i] = member;
        }
        new GameObject("Audience").AddComponent<AudienceManager>().columnPrefab = column;

        GameObject ball = Prefab("Ball");
        ball.AddComponent<Rigidbody>();
        GameObject spawn = new GameObject("Ball Spawn");
        spawn.transform.localPosition = new Vector3(0, 1, 1);
        spawn.AddComponent<BallSpawn>().ballPrefab = ball;

        GameObject batter = new GameObject("Batter");
        BallSequenceManager sequence = batter.AddComponent<BallSequenceManager>();
        sequence.batterAnimator = batter.AddComponent<Animator>();
        sequence.cameraObject = new GameObject("Ball Camera");
        sequence.cameraObject.SetActive(false);
        GameObject text = new GameObject("Score Text");
        text.SetActive(false);
        sequence.scoreTextMesh = text.AddComponent<TextMesh>();
        sequence.hitAudioSource = batter.AddComponent<AudioSource>();
        sequence.hitAudioSource.clip = new AudioClip { name = "hit" };
    }

    // A prefab is kept inactive, so it never runs; its copies are active.
    static GameObject Prefab(string name)
    {
        GameObject prefab = new GameObject(name);
        prefab.SetActive(false);
        return prefab;
    }
}

public static class Program
{
    public static int Main()
    {
        Scenes.Register();
        SceneManager.LoadScene("title");
        Engine.Frame(0);
        ConcurrentQueue<KeyCode> keys = new ConcurrentQueue<KeyCode>();
        new Thread(() => ReadKeys(keys)) { IsBackground = true }.Start();
        Stopwatch clock = Stopwatch.StartNew();
        double last = 0;
        bool running = true;
        while (running)
        {
            Thread.Sleep(16);
            // One key a frame, so that keys piped in together still come as separate presses.
            if (keys.TryDequeue(out KeyCode key))
            {
                Input.Press(key);
            }
            double now = clock.Elapsed.TotalSeconds;
            running = Engine.Frame((float)(now - last));
            last = now;
        }
        return 0;
    }

    // Space and Escape from a terminal, without Enter, or as ' ' and 0x1b from piped input.
    static void ReadKeys(ConcurrentQueue<KeyCode> keys)
    {
        int c;
        while ((c = Console.IsInputRedirected ? Console.In.Read() : Console.ReadKey(true).KeyChar) >= 0)
        {
            if (c == ' ')
            {
                keys.Enqueue(KeyCode.Space);
            }
            else if (c == 0x1b)
            {
                keys.Enqueue(KeyCode.Escape);
            }
        }
    }
}
