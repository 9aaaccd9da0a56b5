// The start: does the host's part and no more. It registers the root objects of the game's two
// scenes with the engine stand-in, loads the first scene (Logo, which loads "Game"), and runs the
// engine loop on the typed commands read from stdin (see HostConsole).
using System;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;

static class Program
{
    static int Main()
    {
        Console.OutputEncoding = new UTF8Encoding(false);
        Console.InputEncoding = new UTF8Encoding(false);
        SceneManager.RegisterScene("Logo", () => new GameObject("Logo").AddComponent<Logo>());
        SceneManager.RegisterScene("Game", BuildGame);
        SceneManager.LoadSceneNow("Logo");
        Engine.Frame();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (!HostConsole.Command(line))
            {
                return 0;
            }
        }
        HostConsole.Command("quit");
        return 0;
    }

    /// <summary>The "Game" scene: the objects the scripts look up by name, tag or instance.</summary>
    static void BuildGame()
    {
        new GameObject("Native").AddComponent<AndroidInterface>();

        GameObject audio = new GameObject("Audio") { tag = "Audio" };
        foreach (string name in new[] { "BGM", "Sound" })
        {
            GameObject source = new GameObject(name);
            source.transform.SetParent(audio.transform);
            source.AddComponent<AudioSource>();
        }

        GameObject camera = new GameObject("GameCamera");
        GameObject speedLine = new GameObject("Cam_Speed");
        speedLine.transform.SetParent(camera.transform);
        GameObject mainCamera = new GameObject("Main Camera") { tag = "MainCamera" };
        mainCamera.transform.SetParent(camera.transform);
        mainCamera.AddComponent<Camera>();
        camera.AddComponent<GameCamera>();

        new GameObject("Environment").AddComponent<Environment>();
        new GameObject("NetTimeUtil").AddComponent<NetTimeUtil>();
        new GameObject("TallaRen").AddComponent<TallaRenUnityScript>();
        new GameObject("UmengManager").AddComponent<UmengManager>();
        new GameObject("Main").AddComponent<Main>();
    }
}
