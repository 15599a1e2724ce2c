using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays a scene as the program does, keeping what it logs.</summary>
public abstract class Scene
{
    readonly StringWriter log = new StringWriter();

    protected Scene()
    {
        Console.SetOut(log);
    }

    protected string Log => log.ToString();

    protected static GameObject Obj(string name) => Engine.objects.FirstOrDefault(o => o.name == name);

    protected static int Count(string name) => Engine.objects.Count(o => o.name == name);

    protected static T Script<T>(string name) where T : class => Obj(name).GetComponent<T>();

    protected static string ActiveScene => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;

    /// <summary>The last value logged after the prefix, such as "Enemies left: ".</summary>
    protected string Last(string prefix) => Log.Split('\n').Last(l => l.StartsWith(prefix)).Substring(prefix.Length).Trim();

    protected static void Near(Vector2 expected, Vector2 actual) => Assert.True(expected == actual, $"expected ({expected.x}, {expected.y}), got ({actual.x}, {actual.y})");

    protected static GameObject Spawn(GameObject prefab, float x, float y) => UnityEngine.Object.Instantiate(prefab, new Vector2(x, y), Quaternion.Euler(0, 0, 0));

    protected static void Kill(int enemies)
    {
        for (int i = 0; i < enemies; i++)
        {
            Script<LevelController>("Level Manager").EnemyKilled();
        }
    }
}
