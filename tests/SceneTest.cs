using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene, builds the example's scene with its own code, and loads
/// it (one frame: Awake and Start). The player log is kept for the test to read.
/// </summary>
public abstract class SceneTest : System.IDisposable
{
    protected readonly StringWriter log = new StringWriter();

    protected SceneTest()
    {
        Host.Clear();
        Host.Log = log;
        PlayerPrefs.DeleteAll();
        Everyplay.StopRecording();
        UnityEngine.Random.InitState(1);
        GameScene.Build();
        Host.Step();
    }

    /// <summary>A test fails when an exception that it didn't check for itself reached the host.</summary>
    public void Dispose()
    {
        Assert.DoesNotMatch(@"Exception: .* \(in ", log.ToString());
    }

    protected static T Get<T>(string name)
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    protected static MainScript Main { get { return Get<MainScript>("MainObj"); } }
    protected static PlayerButtonControls Buttons { get { return Get<PlayerButtonControls>("ControlButtonsPanel"); } }
    protected static Rigidbody Ball { get { return Get<Rigidbody>("SoccerBall"); } }
    protected static powerUps_ PowerUps { get { return Get<powerUps_>("SoccerBall"); } }

    protected static PlayerController2 Player(string name)
    {
        return Get<PlayerController2>(name);
    }

    protected static Vector3 Speed(string name)
    {
        return Get<Rigidbody>(name).velocity;
    }

    /// <summary>A contact as the engine's physics delivers it, to the object that was hit.</summary>
    protected static void Hit(string hit, string other)
    {
        Hit(hit, GameObject.Find(other));
    }

    protected static void Hit(string hit, GameObject other)
    {
        GameObject.Find(hit).SendMessage("OnCollisionEnter", new Collision(other));
    }

    protected static void Enter(GameObject trigger, string other)
    {
        trigger.SendMessage("OnTriggerEnter", GameObject.Find(other).GetComponent<Collider>());
    }

    protected static List<string> Played(string tag)
    {
        return GameObject.FindWithTag(tag).GetComponent<AudioSource>().played.Select(c => c.name).ToList();
    }

    protected static string Shown(string tagOrName)
    {
        GameObject g = GameObject.FindWithTag(tagOrName) ?? GameObject.Find(tagOrName);
        return g.GetComponent<SpriteRenderer>().sprite.name;
    }

    protected static void AssertNear(Vector3 expected, Vector3 actual, float tolerance = 0.001f)
    {
        Assert.True(Vector3.Distance(expected, actual) <= tolerance, "expected " + expected + ", was " + actual);
    }
}
