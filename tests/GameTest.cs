using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the example's levels through the engine stand-in, as a player does; the
// engine's state is static, so the tests run one at a time, and none may leave a script exception.
public abstract class GameTest : IDisposable
{
    protected readonly List<string> log = new List<string>();

    protected GameTest()
    {
        Levels.Register();
        PlayerPrefs.DeleteAll();
        Time.captureFramerate = 30;
        UnityEngine.Random.seed = 7;
        EnemySpawn.qtdeInimigos = 0;
        FPSCounter.quality = 1;
        UIItemSlot.carriedItem = null;
        AdmobManager.alreadyshow = AdmobManager.showInterstitialAgain = false;
        Application.RegisterLogCallback((text, stack, type) => log.Add(type + ": " + text));
    }

    public void Dispose()
    {
        Assert.DoesNotContain(log, line => line.StartsWith("Exception"));
    }

    protected static void Load(string level)
    {
        Application.LoadLevel(level);
        Scene.Frame();
    }

    protected static void Frames(int count) { Scene.RunFrames(count); }
    protected static GameObject Find(string name) { return Levels.Find(name); }
    protected static T Find<T>(string name) where T : Component { return Levels.Find<T>(name); }
    protected static void Tap(string name) { Levels.Tap(Levels.Find(name)); }
    protected static string Text(string name) { return Find<TextMesh>(name).text; }

    protected static moveairplane Plane
    {
        get { return GameObject.FindGameObjectWithTag("PlayerColider").GetComponent<moveairplane>(); }
    }

    // The city, with a mission picked and Play touched.
    protected static void Fly(int mission)
    {
        Load("Ilha");
        PlayerPrefs.SetInt("UNLOCK_" + mission, 1);
        Tap("Missao" + mission);
        Tap("Jogar");
    }

    // Something solid put where a part of the scene is, for a collision.
    protected static GameObject Block(Vector3 at, float size)
    {
        var go = new GameObject("Bloco");
        go.transform.position = at;
        go.transform.localScale = new Vector3(size, size, size);
        go.AddComponent<Collider>();
        return go;
    }

    // What the spawner and a gun release, put in by hand.
    protected static GameObject Enemy(Vector3 at, Quaternion facing)
    {
        return (GameObject)UnityEngine.Object.Instantiate(Find<EnemySpawn>("Spawn").enemy, at, facing);
    }

    protected static GameObject Shot(Vector3 at, Quaternion facing, bool enemys)
    {
        var bullet = (GameObject)UnityEngine.Object.Instantiate(Find<Metralhadora>("Arma").projetil, at, facing);
        bullet.GetComponent<Bullet>().iAmEnemy = enemys;
        return bullet;
    }

    protected static int Count(string name)
    {
        return Scene.objects.FindAll(go => go.name == name).Count;
    }
}
