/*
 * Checks the powerUps_ component: the timed drops, each effect's change and how long it lasts, and
 * how the ball takes a drop. Effects are read through Head, ziplama_factor, the kinematic flag and
 * goal scale. Measures collects all of these in the order of Measured, and Changes turns a
 * before-and-after pair into labels such as "R1h+ R2h+". Drop copies the component's templates so
 * a listed kind can be placed in the scene and taken by sending the ball into it.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Power-up drops, their effects, and their pickup by the ball.</summary>
public class PowerUpTests : SceneTest
{
    /// <summary>
    /// Read as the head's size; 1 is the resting x scale the tests compare against.
    /// </summary>
    static Vector3 Head(string player)
    {
        return Player(player).physicsParts_[1].transform.localScale;
    }

    static Transform Goal(string name)
    {
        return GameObject.Find(name).transform;
    }

    [Fact]
    public void DropsComeEverySixToFifteenSecondsWithAPopAwayFromTheFirstAndNoColourRepeatsItsKind()
    {
        // A fixed seed makes the drop sequence repeatable, so the counts asserted after the loop
        // hold for this seed.
        UnityEngine.Random.InitState(89);
        PowerUps.startpowerUpSpawn();
        List<GameObject> drops = PowerUps.currentPowerUpList;
        float last = Time.time;
        HashSet<string> repeated = new HashSet<string>();
        // The 250 s cap ends the loop if drops stop coming.
        while (drops.Count < 16 && Time.time < 250f)
        {
            int before = drops.Count;
            Host.Step();
            if (drops.Count == before) continue;
            Assert.InRange(Time.time - last, 6f, 15.02f);
            last = Time.time;
            GameObject drop = drops[before];
            Assert.True(drop.activeInHierarchy);
            // Each drop's name must match a field of powerUps_.
            Assert.NotNull(typeof(powerUps_).GetField(drop.name));
            Assert.Equal(0.2f, drop.transform.position.x);
            Assert.InRange(drop.transform.position.y, 1f, 7f);
            Assert.InRange(drop.transform.position.z, -7f, 7f);
            // After the first drop, every drop lands more than 5 units from it.
            Assert.True(before == 0 || Vector3.Distance(drops[0].transform.position, drop.transform.position) > 5f);
            // "popInst" plays three times per drop.
            Assert.Equal(3 * drops.Count, Played("effectSource").Count(c => c == "popInst"));
            // When a drop has the same thisPowerUp as the one before it, it must come from a
            // template with a different name.
            if (before > 0 && drops[before - 1].GetComponent<powerUps_Taken>().thisPowerUp == drop.GetComponent<powerUps_Taken>().thisPowerUp)
            {
                repeated.Add(drop.GetComponent<powerUps_Taken>().thisPowerUp);
                Assert.NotEqual(drops[before - 1].name, drop.name);
            }
        }
        Assert.Equal(16, drops.Count);
        // With this seed, three kinds repeat back to back, and ten names are used among the
        // sixteen drops.
        Assert.Equal(3, repeated.Count);
        Assert.Equal(10, drops.Select(d => d.name).Distinct().Count());
        Vector3 first = drops[0].transform.position;
        // Stopping and starting again resets the anchor. Drop 16, the first after the restart, may
        // land near the old first drop, while later drops keep away from drop 16.
        PowerUps.stoppowerUpSpawn();
        PowerUps.startpowerUpSpawn();
        while (drops.Count < 20) Host.Step();
        Assert.True(Vector3.Distance(first, drops[16].transform.position) <= 5f);
        Assert.DoesNotContain(drops.Skip(17), d => Vector3.Distance(drops[16].transform.position, d.transform.position) <= 5f);
    }

    /// <summary>
    /// deleteCurrentPowerUps destroys the drops but leaves spawning running, so entries are still
    /// added within 15.1 s. The list keeps the destroyed entries, so its count only grows.
    /// stoppowerUpSpawn also destroys the drops, and then no entry is added for 16 s.
    /// </summary>
    [Fact]
    public void DeleteClearsTheDropsAndStopAlsoEndsTheSpawning()
    {
        PowerUps.startpowerUpSpawn();
        Host.Run(16f);
        int dropped = PowerUps.currentPowerUpList.Count;
        PowerUps.deleteCurrentPowerUps();
        // d => d uses Unity's object-to-bool conversion, which is false for destroyed objects.
        Assert.DoesNotContain(PowerUps.currentPowerUpList, d => d);
        Host.Run(15.1f);
        Assert.True(PowerUps.currentPowerUpList.Count > dropped);
        PowerUps.stoppowerUpSpawn();
        Assert.DoesNotContain(PowerUps.currentPowerUpList, d => d);
        dropped = PowerUps.currentPowerUpList.Count;
        Host.Run(16f);
        Assert.Equal(dropped, PowerUps.currentPowerUpList.Count);
    }

    /// <summary>
    /// Argument 0 stands for red and 1 for blue: PlayerJumpDecrease(0) halves both red jumps, and
    /// PlayerHeadIncrease(1) and PlayerFreeze(1) act on blue. PlayerBasketIncrease(0) enlarges the
    /// red goal and raises it.
    /// </summary>
    [Fact]
    public void EffectsChangeTheirTeamForTheirTimeThenRestore()
    {
        Transform ball = GameObject.Find("SoccerBall").transform;
        Vector3 ballSize = ball.localScale, goalSize = Goal("Kale_Red").localScale, goalAt = Goal("Kale_Red").position;
        float red1Jump = Player("RedPlayer1").ziplama_factor, red2Jump = Player("RedPlayer2").ziplama_factor;
        PowerUps.ballBig();
        PowerUps.PlayerHeadIncrease(1);
        PowerUps.PlayerJumpDecrease(0);
        PowerUps.PlayerFreeze(1);
        PowerUps.PlayerBasketIncrease(0);
        Assert.True(ball.localScale.x > ballSize.x);
        Assert.True(Head("BluePlayer1").x > 1f && Head("BluePlayer2").x > 1f && Head("RedPlayer1").x == 1f);
        Assert.Equal(red1Jump / 2f, Player("RedPlayer1").ziplama_factor);
        Assert.Equal(red2Jump / 2f, Player("RedPlayer2").ziplama_factor);
        Assert.True(Get<Rigidbody>("BluePlayer1").isKinematic && Get<Rigidbody>("BluePlayer2").isKinematic);
        Assert.False(Get<Rigidbody>("RedPlayer1").isKinematic);
        Assert.True(Goal("Kale_Red").localScale.x > goalSize.x && Goal("Kale_Red").position.y > goalAt.y);
        AssertNear(goalSize, Goal("Kale_Blue").localScale);

        // Effects end at different times: the freeze by 3.05 s, the goal by 5.05 s, the jump by
        // 7.55 s, and the ball and heads by 10.05 s.
        Host.Run(3.05f);
        Assert.False(Get<Rigidbody>("BluePlayer1").isKinematic || Get<Rigidbody>("BluePlayer2").isKinematic);
        Host.Run(2f);
        AssertNear(goalSize, Goal("Kale_Red").localScale);
        AssertNear(goalAt, Goal("Kale_Red").position);
        Host.Run(2.5f);
        Assert.Equal(red1Jump, Player("RedPlayer1").ziplama_factor);
        Assert.Equal(red2Jump, Player("RedPlayer2").ziplama_factor);
        Host.Run(2.5f);
        AssertNear(ballSize, ball.localScale);
        Assert.Equal(1f, Head("BluePlayer1").x);
    }

    /// <summary>
    /// The decrease halves the raised value, giving raised / 2. A head decrease started at 6 s
    /// still holds at 10.5 s, past the point where the earlier increase's ten seconds run out. A
    /// big ball started at 4 s replaces the small one and is back to normal by 14.5 s.
    /// </summary>
    [Fact]
    public void ANewEffectOfAKindStopsTheRunningOne()
    {
        float jump = Player("BluePlayer1").ziplama_factor;
        PowerUps.PlayerJumpIncrease(1);
        float raised = Player("BluePlayer1").ziplama_factor;
        PowerUps.PlayerJumpDecrease(1);
        Assert.True(raised > jump);
        Assert.Equal(raised / 2f, Player("BluePlayer1").ziplama_factor);
        PowerUps.PlayerHeadIncrease(0);
        Host.Run(6f);
        PowerUps.PlayerHeadDecrease(0);
        Host.Run(4.5f);
        Assert.True(Head("RedPlayer1").x < 1f);
        Transform ball = GameObject.Find("SoccerBall").transform;
        Vector3 normal = ball.localScale;
        PowerUps.ballSmall();
        Host.Run(4f);
        PowerUps.ballBig();
        Host.Run(1.5f);
        Assert.True(ball.localScale.x > normal.x);
        Host.Run(9f);
        AssertNear(normal, ball.localScale);
    }

    /// <summary>
    /// fullReset puts back the ball, heads, jumps and freezes at once, but leaves the blue goal
    /// shrunk by PlayerBasketDecrease(1).
    /// </summary>
    [Fact]
    public void FullResetRestoresAllButTheGoals()
    {
        Vector3 ballSize = GameObject.Find("SoccerBall").transform.localScale, goalSize = Goal("Kale_Blue").localScale;
        float jump = Player("BluePlayer1").ziplama_factor;
        PowerUps.ballSmall();
        PowerUps.PlayerHeadDecrease(0);
        PowerUps.PlayerJumpIncrease(1);
        PowerUps.PlayerFreeze(0);
        PowerUps.PlayerBasketDecrease(1);
        PowerUps.fullReset();
        AssertNear(ballSize, GameObject.Find("SoccerBall").transform.localScale);
        Assert.Equal(1f, Head("RedPlayer2").x);
        Assert.Equal(jump, Player("BluePlayer1").ziplama_factor);
        Assert.False(Get<Rigidbody>("RedPlayer1").isKinematic);
        Assert.True(Goal("Kale_Blue").localScale.x < goalSize.x);
    }

    /// <summary>A drop of the named kind, as powerUps_ puts it in the scene.</summary>
    static GameObject Drop(string kind)
    {
        // Kinds with no powerUps_ field fall back to a basket template by prefix: names starting
        // with "RED" use REDpowerupBasketOwnIncrease, and all others use
        // GREENpowerupBasketOwnDecrease. The copy is then renamed to the requested kind.
        System.Reflection.FieldInfo field = typeof(powerUps_).GetField(kind) ?? typeof(powerUps_).GetField(kind.StartsWith("RED") ? "REDpowerupBasketOwnIncrease" : "GREENpowerupBasketOwnDecrease");
        GameObject template = (GameObject)field.GetValue(PowerUps);
        GameObject drop = Object.Instantiate(template, new Vector3(0.2f, 3f, 0f), Quaternion.identity);
        drop.name = kind;
        drop.SetActive(true);
        // One step runs the copy's first frame before the ball enters it.
        Host.Step();
        return drop;
    }

    [Fact]
    public void BallTakesADropForTheTeamThatLastTouchedIt()
    {
        // With seed 5 the first drop is REDpowerupPlayerJumpDecrease. Because blue touched the
        // ball last, blue's jump is halved and red's stays the same. "popTake" plays three times,
        // the taken effect appears at the ball, and the drop is destroyed.
        UnityEngine.Random.InitState(5);
        PowerUps.startpowerUpSpawn();
        Host.Run(9.2f);
        GameObject drop = PowerUps.currentPowerUpList[0];
        Assert.Equal("REDpowerupPlayerJumpDecrease", drop.name);
        float blueJump = Player("BluePlayer1").ziplama_factor, redJump = Player("RedPlayer1").ziplama_factor;
        Hit("SoccerBall", "BluePlayer2Body_jnt");
        Enter(drop, "SoccerBall");
        Assert.Equal(blueJump / 2f, Player("BluePlayer1").ziplama_factor);
        Assert.Equal(redJump, Player("RedPlayer1").ziplama_factor);
        Assert.Equal(3, Played("effectSource").Count(c => c == "popTake"));
        AssertNear(GameObject.Find("SoccerBall").transform.position, GameObject.Find("powerUpTakenEffect(Clone)").transform.position);
        Assert.False(drop);
    }

    /// <summary>What the effects change: the ball's size, each player's Head, Jump and Frozen, and
    /// each Goal's size (R1 is RedPlayer1, Rg the red goal).</summary>
    static readonly string[] Measured = { "ball", "R1h", "R2h", "B1h", "B2h", "R1j", "R2j", "B1j", "B2j", "R1f", "R2f", "B1f", "B2f", "Rg", "Bg" };

    static float[] Measures()
    {
        // The order must match Measured: ball, then heads, jumps, and frozen as 1 or 0 for R1, R2,
        // B1, B2, then the red and blue goals.
        List<float> m = new List<float> { GameObject.Find("SoccerBall").transform.localScale.x };
        string[] players = { "RedPlayer1", "RedPlayer2", "BluePlayer1", "BluePlayer2" };
        m.AddRange(players.Select(p => Head(p).x));
        m.AddRange(players.Select(p => Player(p).ziplama_factor));
        m.AddRange(players.Select(p => Get<Rigidbody>(p).isKinematic ? 1f : 0f));
        m.Add(Goal("Kale_Red").localScale.x);
        m.Add(Goal("Kale_Blue").localScale.x);
        return m.ToArray();
    }

    static string Changes(float[] before)
    {
        float[] now = Measures();
        string changes = "";
        for (int i = 0; i < Measured.Length; i++)
            if (Mathf.Abs(now[i] - before[i]) > 0.001f) changes += Measured[i] + (now[i] > before[i] ? "+ " : "- ");
        return changes.Trim();
    }

    /// <summary>
    /// lastTouch names the team that touched the ball last, and the expected labels show which team
    /// each kind acts on relative to it. For example, REDpowerupPlayerOwnFreeze taken after a blue
    /// touch freezes blue, and GREENpowerupBasketOppIncrease after a blue touch enlarges the red
    /// goal. Every change is gone 10.1 s later.
    /// </summary>
    [Theory]
    [InlineData("YELLOWpowerupballBiggerObj", "Red", "ball+")]
    [InlineData("YELLOWpowerupballSmallerObj", "Blue", "ball-")]
    [InlineData("GREENpowerupHeadOwnIncrease", "Red", "R1h+ R2h+")]
    [InlineData("GREENpowerupHeadOppDecrease", "Blue", "R1h- R2h-")]
    [InlineData("GREENpowerupPlayerJumpIncrease", "Blue", "B1j+ B2j+")]
    [InlineData("GREENpowerupPlayerOppFreeze", "Red", "B1f+ B2f+")]
    [InlineData("GREENpowerupBasketSmaller", "Blue", "Bg-")]
    [InlineData("GREENpowerupBasketOwnDecrease", "Red", "Rg-")]
    [InlineData("GREENpowerupBasketOppIncrease", "Blue", "Rg+")]
    [InlineData("REDpowerupHeadOppIncrease", "Red", "B1h+ B2h+")]
    [InlineData("REDpowerupHeadOwnDecrease", "Blue", "B1h- B2h-")]
    [InlineData("REDpowerupPlayerJumpDecrease", "Red", "R1j- R2j-")]
    [InlineData("REDpowerupPlayerOwnFreeze", "Blue", "B1f+ B2f+")]
    [InlineData("REDpowerupBasketBigger", "Red", "Rg+")]
    [InlineData("REDpowerupBasketOppDecrease", "Blue", "Rg-")]
    [InlineData("REDpowerupBasketOwnIncrease", "Red", "Rg+")]
    public void EachDropGoesToTheTeamItNamesForItsTime(string kind, string lastTouch, string changed)
    {
        // The team's second player's body joint makes the last touch.
        Hit("SoccerBall", lastTouch + "Player2Body_jnt");
        float[] before = Measures();
        GameObject drop = Drop(kind);
        Enter(drop, "SoccerBall");
        Assert.Equal(changed, Changes(before));
        Assert.False(drop);
        Host.Run(10.1f);
        Assert.Equal("", Changes(before));
    }

    /// <summary>
    /// A player touching a drop doesn't take it, and with Main.powerUps false the ball doesn't
    /// either. The drop stays, and "popTake" isn't played.
    /// </summary>
    [Fact]
    public void DropsIgnoreEverythingWhilePowerUpsAreOffAndPlayersAlways()
    {
        GameObject drop = Drop("YELLOWpowerupballBiggerObj");
        Enter(drop, "BluePlayer1Body_jnt");
        Main.powerUps = false;
        Enter(drop, "SoccerBall");
        Assert.True(drop);
        Assert.DoesNotContain("popTake", Played("effectSource"));
    }
}
