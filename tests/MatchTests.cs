/*
 * Checks the match start, the one-button team kick, and the CPU that kicks for blue unless
 * multiplayer picks a side. CPU behaviour is measured through Holds, which steps the scene and
 * records each kick as a start and end time. A rise in a player's upward speed marks the start,
 * and isShootingNow turning false marks the end. The kick-off timings compare Time.time against
 * fixed values, so they expect the clock to start near zero.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>The match start, the one-button kick and the CPU opponent.</summary>
public class MatchTests : SceneTest
{
    /// <summary>
    /// The ball stays kinematic for the kick-off and is freed by 1.2 s. BluePlayer1 first lifts
    /// between 1.2 s and 2.3 s, and drops exist by 15.3 s.
    /// </summary>
    [Fact]
    public void StartGameStartsTheKickOffBallPowerUpsAndFpsCheck()
    {
        Main.startGame();
        Assert.True(Ball.isKinematic);
        Host.Run(1.2f);
        Assert.False(Ball.isKinematic);
        Assert.Equal(0f, Speed("BluePlayer1").y);
        Host.Run(1.1f);
        Assert.True(Speed("BluePlayer1").y > 0f);
        Assert.True(Get<FPSDisplay>("ChaseCam1").fpsCountingStarted && Get<FPSDisplay>("inGameCam1").fpsCountingStarted);
        Host.Run(13f);
        Assert.NotEmpty(PowerUps.currentPowerUpList);
    }

    [Fact]
    public void StartGameWithPowerUpsOffSpawnsNone()
    {
        Main.powerUps = false;
        Main.startGame();
        Host.Run(16f);
        Assert.Empty(PowerUps.currentPowerUpList);
    }

    [Fact]
    public void TeamButtonJumpsBothItsPlayersAndHoldsTheKick()
    {
        Buttons.twoplayersRed_onebuttonmodeKickHold();
        foreach (string name in new[] { "RedPlayer1", "RedPlayer2" })
        {
            Rigidbody body = Get<Rigidbody>(name);
            // Each red player's upward speed equals ziplama_factor applied as a force for one
            // fixed step.
            Assert.Equal(Player(name).ziplama_factor / body.mass * Time.fixedDeltaTime, body.velocity.y, 4);
            Assert.True(Player(name).isShootingNow);
        }
        Assert.Equal(0f, Speed("BluePlayer1").y);
        Buttons.twoplayersRed_onebuttonmodeKickRelease();
        Assert.False(Player("RedPlayer1").isShootingNow || Player("RedPlayer2").isShootingNow);
    }

    /// <summary>
    /// A frozen player turns kinematic, and a player after yikilFunc neither kicks nor lifts. About
    /// a second later, with the freeze lifted, both respond to the button again.
    /// </summary>
    [Fact]
    public void FrozenOrKnockedDownPlayersIgnoreTheButtonUntilFreed()
    {
        Player("BluePlayer1").freezePlayer();
        Player("BluePlayer2").yikilFunc();
        Buttons.twoplayersBlue_onebuttonmodeKickHold();
        Assert.True(Get<Rigidbody>("BluePlayer1").isKinematic);
        Assert.False(Player("BluePlayer1").isShootingNow || Player("BluePlayer2").isShootingNow);
        Assert.Equal(0f, Speed("BluePlayer2").y);
        Assert.Contains("kafaPunch", Played("effectSource"));
        Host.Run(1.05f);
        Player("BluePlayer1").unfreezePlayer();
        Buttons.twoplayersBlue_onebuttonmodeKickHold();
        Assert.True(Player("BluePlayer1").isShootingNow && Player("BluePlayer2").isShootingNow);
    }

    /// <summary>The CPU's kick-off on red's turn.</summary>
    static void CpuKickOff()
    {
        // sira_Red decides whose kick-off startDelay plays.
        Main.sira_Red = true;
        Get<Player_AI2>("PluginDeposu").StartCoroutine("startDelay", 0f);
    }

    /// <summary>The kicks of a player over the given time, each (start, end): a kick starts when
    /// the button lifts the player and ends when it is let go.</summary>
    static List<float[]> Holds(string player, float seconds)
    {
        List<float[]> holds = new List<float[]>();
        float end = Time.time + seconds;
        while (Time.time < end)
        {
            bool held = Player(player).isShootingNow;
            float lift = Speed(player).y;
            Host.Step();
            // If the button is already released in the step where the lift starts, start and end
            // share one time; otherwise the end is −1 until a later step sees isShootingNow drop.
            // A kick still held when time runs out keeps −1, which is why callers skip the last
            // entry.
            if (Speed(player).y > lift) holds.Add(new[] { Time.time, Player(player).isShootingNow ? -1f : Time.time });
            else if (held && !Player(player).isShootingNow) holds[holds.Count - 1][1] = Time.time;
        }
        return holds;
    }

    /// <summary>
    /// On blue's turn the CPU taps at about 2.2 s and kicks again at about 2.7 s. On red's turn,
    /// after resetVariables clears the held kick, its single kick comes about 3 s after the
    /// coroutine starts.
    /// </summary>
    [Fact]
    public void KickOffDelayDependsOnWhoseTurnItIs()
    {
        Player_AI2 ai = Get<Player_AI2>("PluginDeposu");
        ai.StartCoroutine("startDelay", 0f);
        List<float[]> holds = Holds("BluePlayer1", 3f);
        Assert.Equal(2.2f, holds[0][0], 1);
        Assert.Equal(holds[0][0], holds[0][1]);
        Assert.Equal(2.7f, holds[1][0], 1);

        Main.sira_Red = true;
        ai.resetVariables();
        Assert.False(Player("BluePlayer1").isShootingNow);
        ai.StartCoroutine("startDelay", 0f);
        float pressed = Time.time;
        holds = Holds("BluePlayer1", 3.5f);
        Assert.Single(holds);
        Assert.Equal(3f, holds[0][0] - pressed, 1);
    }

    /// <summary>
    /// With the ball moved to y 50, kicks are held 0.09–0.42 s with 0.99–2.52 s between them.
    /// </summary>
    [Fact]
    public void CpuKicksHoldBrieflyThenCoolDown()
    {
        GameObject.Find("SoccerBall").transform.position = new Vector3(0f, 50f, 0f);
        CpuKickOff();
        Host.Run(6f);
        List<float[]> holds = Holds("BluePlayer1", 30f);
        Assert.True(holds.Count >= 8);
        for (int i = 0; i < holds.Count - 1; i++)
        {
            Assert.InRange(holds[i][1] - holds[i][0], 0.09f, 0.42f);
            Assert.InRange(holds[i + 1][0] - holds[i][1], 0.99f, 2.52f);
        }
    }

    /// <summary>
    /// With the ball at the first spot, "yakin" isn't logged. With the ball at the second spot, at
    /// least one gap between kicks falls under 0.95 s and "yakin" is logged.
    /// </summary>
    [Fact]
    public void CpuKicksSoonerNearTheBallOnly()
    {
        GameObject.Find("SoccerBall").transform.position = new Vector3(0.2f, 1f, 9.74f);
        CpuKickOff();
        Host.Run(6f);
        Assert.DoesNotContain("yakin", log.ToString());
        GameObject.Find("SoccerBall").transform.position = new Vector3(0.2f, 5f, 0f);
        List<float[]> holds = Holds("BluePlayer1", 20f);
        Assert.Contains(holds, h => h != holds[0] && h[0] - holds[holds.IndexOf(h) - 1][1] < 0.95f);
        Assert.Contains("yakin", log.ToString());
    }

    /// <summary>
    /// With isMultiplayer_ set, currentSide 0 makes the CPU kick for blue and 1 for red. The other
    /// side's player never lifts, and every finished kick ends no earlier than it starts.
    /// </summary>
    [Theory]
    [InlineData(0, "BluePlayer1", "RedPlayer1")]
    [InlineData(1, "RedPlayer1", "BluePlayer1")]
    public void MultiplayerCpuPlaysTheChosenSide(int side, string kicker, string idle)
    {
        PlayerPrefs.SetInt("isMultiplayer_", 1);
        PlayerPrefs.SetInt("currentSide", side);
        CpuKickOff();
        List<float[]> holds = Holds(kicker, 10f);
        Assert.True(holds.Count >= 2);
        Assert.All(holds.GetRange(0, holds.Count - 1), h => Assert.True(h[1] >= h[0]));
        Assert.Equal(0f, Speed(idle).y);
    }

    /// <summary>
    /// Once macBittimi is set in a tournament match, no further kicks start within ten seconds.
    /// </summary>
    [Fact]
    public void TournamentCpuStopsKickingWhenTheMatchIsOver()
    {
        PlayerPrefs.SetInt("isThisTournamentMatch", 1);
        CpuKickOff();
        Assert.True(Holds("BluePlayer1", 10f).Count >= 2);
        Main.macBittimi = true;
        Host.Run(0.5f);
        Assert.Empty(Holds("BluePlayer1", 10f));
    }

    /// <summary>
    /// In both turns a touch by the kick-off team logs "defence_FirstRedAttack". Blue then kicks
    /// once, at 0.8–0.95 s, about 0.3–0.45 s after the touch.
    /// </summary>
    [Theory]
    [InlineData(true, "RedPlayer2Body_jnt")]
    [InlineData(false, "BluePlayer2Body_jnt")]
    public void FirstTouchOfTheKickOffTeamHandsOverToTheDefence(bool redsTurn, string toucher)
    {
        Main.sira_Red = redsTurn;
        Get<Player_AI2>("PluginDeposu").StartCoroutine("startDelay", 0f);
        Host.Run(0.5f);
        Hit("SoccerBall", toucher);
        Assert.Contains("defence_FirstRedAttack", log.ToString());
        List<float[]> holds = Holds("BluePlayer1", 2.4f);
        Assert.Single(holds);
        Assert.InRange(holds[0][0], 0.8f, 0.95f);
    }
}
