/*
 * Runs a scripted match with no engine. Main points Host.Log at player.log, fixes the random seed,
 * builds the scene and steps once before pressing Start. Play then steps the Host until 20 s have
 * passed. On the step that crosses a set time it sends one contact and reports what changed, and
 * it takes each power-up the moment it appears. Finally it presses two outfit buttons. The static
 * ball field is set in Main after the scene is built, and Play and Effects both read it.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// The start. It plays the engine's part: loads the scene, presses Start, runs 20 s of simulated
/// time in which the CPU plays, and delivers a few contacts and presses as the engine's physics
/// and UI would. It prints a line for what each changed; the scripts' own prints go to the player
/// log.
/// </summary>
public static class Program
{
    static GameObject ball;

    public static void Main()
    {
        // player.log is written next to the executable and overwritten on each run.
        string logPath = Path.Combine(AppContext.BaseDirectory, "player.log");
        using (StreamWriter log = new StreamWriter(logPath) { AutoFlush = true })
        {
            Host.Log = log;
            // UnityEngine.Random gets a fixed seed before any script draws from it.
            UnityEngine.Random.InitState(2026);
            GameScene.Build();
            // The scene's scripts get a first Host step before Start is pressed.
            Host.Step();
            ball = GameObject.Find("SoccerBall");
            Say("scene loaded; Start pressed");
            GameObject.Find("MainObj").GetComponent<MainScript>().startGame();
            Play();
        }
        Console.WriteLine("the scripts' own prints: " + logPath);
    }

    static void Play()
    {
        PlayerController2 blue1 = Player("BluePlayer1"), blue2 = Player("BluePlayer2");
        powerUps_ powerUps = ball.GetComponent<powerUps_>();
        Rigidbody r = ball.GetComponent<Rigidbody>();
        bool kicking = false;
        int spawned = 0;
        float b1 = 0f, b2 = 0f;
        // The loop ends on the first step that brings Time.time to 20 or more.
        while (Time.time < 20f)
        {
            float before = Time.time;
            Host.Step();
            // Reports only the step on which the kick begins. kicking holds last step's flag, and
            // b1 and b2 hold last step's up speeds, so the figures are the change over this one
            // step.
            if (blue1.isShootingNow && !kicking)
            {
                Say("CPU kick: BluePlayer1 up speed +" + (Up(blue1) - b1).ToString("F2") + ", BluePlayer2 +" + (Up(blue2) - b2).ToString("F2"));
            }
            kicking = blue1.isShootingNow;
            b1 = Up(blue1);
            b2 = Up(blue2);
            // Each timed event fires once, on the step that crosses its time. Two events can fire
            // in the same step if one step covers both 1.5 and 1.6.
            if (Crossed(before, 1.5f))
            {
                Contact(ball, GameObject.Find("BluePlayer1LowerLeg_Right_jnt"));
                Say("ball on BluePlayer1's right leg: last hit " + powerUps.lastHit + ", kick sound " + Last("effectSourceBall"));
            }
            if (Crossed(before, 1.6f))
            {
                Contact(ball, GameObject.Find("Ground"));
                Say("ball on the ground: mass " + r.mass + ", sound " + Last("effectSourceBall") + ", velocity " + r.velocity);
            }
            if (Crossed(before, 4f))
            {
                Vector3 v = r.velocity;
                float up = Up(blue1);
                // The ball's velocity and the player's up speed are read before the contact so
                // that the line can show both before and after.
                Contact(GameObject.Find("shooterLeft"), ball);
                Say("ball on shooterLeft: velocity " + v + " -> " + r.velocity + ", BluePlayer1 nearby, up speed " + up.ToString("F2") + " -> " + Up(blue1).ToString("F2"));
            }
            // spawned counts the power-ups already handled. Entries are taken in list order, one
            // per step, so two that appear together are handled on consecutive steps.
            if (powerUps.currentPowerUpList.Count > spawned)
            {
                GameObject p = powerUps.currentPowerUpList[spawned++];
                Say("power-up spawned: " + p.name + " at " + p.transform.position + ", sound " + Last("effectSource"));
                // The power-up gets one step to itself before the ball enters its trigger.
                Host.Step();
                p.SendMessage("OnTriggerEnter", ball.GetComponent<Collider>());
                Say("ball took " + p.name + " (last hit " + powerUps.lastHit + "): " + Effects() + ", sound " + Last("effectSource"));
            }
        }
        Customization c = GameObject.Find("Customization").GetComponent<Customization>();
        Say("outfit shown: blue shirt " + Sprite("blue1Shirt") + ", blue shoes " + Sprite("blue1Shoes1"));
        // Both presses happen after the 20 s of play. The saved values are then read back under
        // the keys blue1shirt and blue1shoes.
        c.blueShirtChangeLeftButton();
        c.blueShoesChangeRightButton();
        Say("outfit buttons pressed: blue shirt " + Sprite("blue1Shirt") + ", blue shoes " + Sprite("blue1Shoes1") + ", saved " + PlayerPrefs.GetInt("blue1shirt") + "/" + PlayerPrefs.GetInt("blue1shoes"));
        Say("sounds played: " + Played("effectSource") + "; ball: " + Played("effectSourceBall"));
    }

    static void Say(string line)
    {
        // The time is padded to five characters: 4 s prints as "[ 4.00 s]".
        Console.WriteLine("[" + Time.time.ToString("F2").PadLeft(5) + " s] " + line);
    }

    static bool Crossed(float before, float t)
    {
        // With the time at 1.52 and before at 1.48, Crossed(before, 1.5f) is true. On the next
        // step before is 1.52, so it is false.
        return before < t && Time.time >= t;
    }

    /// <summary>A contact as the engine's physics delivers it, to the object that was hit.</summary>
    static void Contact(GameObject hit, GameObject other)
    {
        // The message goes to the object that was hit, and the Collision carries the other object.
        hit.SendMessage("OnCollisionEnter", new Collision(other));
    }

    static PlayerController2 Player(string name)
    {
        return GameObject.Find(name).GetComponent<PlayerController2>();
    }

    static float Up(PlayerController2 p)
    {
        // Only the vertical part of the Rigidbody's velocity is returned.
        return p.GetComponent<Rigidbody>().velocity.y;
    }

    static string Effects()
    {
        // The heads are read through physicsParts_[1]. A frozen player shows isKinematic true,
        // because freezePlayer sets it.
        return "ball scale " + ball.transform.localScale.x.ToString("F2")
            + ", heads blue " + Player("BluePlayer1").physicsParts_[1].transform.localScale.x + " red " + Player("RedPlayer1").physicsParts_[1].transform.localScale.x
            + ", jump blue " + Player("BluePlayer1").ziplama_factor + " red " + Player("RedPlayer1").ziplama_factor
            + ", frozen blue " + Player("BluePlayer1").GetComponent<Rigidbody>().isKinematic + " red " + Player("RedPlayer1").GetComponent<Rigidbody>().isKinematic;
    }

    static string Sprite(string tag)
    {
        // Reports the name of the sprite shown by the SpriteRenderer on the object with this tag.
        return GameObject.FindWithTag(tag).GetComponent<SpriteRenderer>().sprite.name;
    }

    static string Last(string tag)
    {
        AudioSource s = GameObject.FindWithTag(tag).GetComponent<AudioSource>();
        // Gives the last clip that source played, or "none" if it has played nothing.
        return s.played.Count > 0 ? s.played[s.played.Count - 1].name : "none";
    }

    static string Played(string tag)
    {
        // Counts the clips by name in the order each name was first played, for example "punch1
        // x2, goal x1".
        return string.Join(", ", GameObject.FindWithTag(tag).GetComponent<AudioSource>().played.GroupBy(c => c.name).Select(g => g.Key + " x" + g.Count()));
    }
}
