using System;
using System.IO;
using RALLEVIO.MakerGame.Behaviours.Views;
using UnityEngine;
using Xunit;

// The stand-in's engine is one per process, as the engine is one per game.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts each test on a new data folder, a new shared level and no input held.</summary>
public abstract class SceneTest
{
    protected readonly string levels;

    protected SceneTest()
    {
        string data = Directory.CreateTempSubdirectory().FullName;
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", data);
        levels = data + "/Levels/";
        Host.levelData = new LevelData();
        LevelView.ModoTrilha = false;
        LevelView.currentLevel = 0;
        Engine.SetAxis("Horizontal", 0);
        Engine.SetAxis("Vertical", 0);
    }

    /// <summary>Runs the host's commands; returns what they printed.</summary>
    protected static string Run(params string[] commands)
    {
        var output = new StringWriter();
        foreach (string command in commands) Host.Command(command, output);
        return output.ToString();
    }

    protected static T Find<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }

    /// <summary>An object that colliders can meet, as the level's prefabs are.</summary>
    protected static GameObject Make(string name, string tag = "Untagged")
    {
        var made = new GameObject(name) { tag = tag };
        made.AddComponent<Collider2D>();
        return made;
    }

    /// <summary>An object under an inactive holder, as a prefab: no message reaches it, its clones are live.</summary>
    protected static GameObject Prefab(string name)
    {
        GameObject holder = GameObject.Find("Prefabs") ?? new GameObject("Prefabs"), prefab = new GameObject(name);
        prefab.transform.SetParent(holder.transform);
        holder.SetActive(false);
        return prefab;
    }

    protected static string Scene { get { return UnityEngine.SceneManagement.SceneManager.GetActiveScene().name; } }

    /// <summary>Writes a saved level as MenuManager.Save writes it.</summary>
    protected void SaveLevel(string name, string background, params int[] data)
    {
        Directory.CreateDirectory(levels);
        File.WriteAllText(levels + name, JsonUtility.ToJson(new LevelDataSerialize { m_width = 2, m_height = 2, m_data = data, m_background = background }));
    }
}
