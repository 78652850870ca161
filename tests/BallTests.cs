/*
 * Drives the SoccerBall's ballStart rules by placing the ball, setting its velocity and feeding it
 * contacts with named parts, then checks velocity, mass, flags, sounds and looks. Limits and boost
 * vectors are read from the component, so the checks hold for whatever values it has.
 */
using UnityEngine;
using Xunit;

/// <summary>The ball's speed rules, its contacts, and its kick-off blink and shadow.</summary>
public class BallTests : SceneTest
{
    static ballStart Rules { get { return Get<ballStart>("SoccerBall"); } }

    static void FixedStep()
    {
        // Advances simulated time by about one fixedDeltaTime, so FixedUpdate gets its turn before
        // the next check.
        Host.Run(Time.fixedDeltaTime);
    }

    static void Place(Vector3 position, Vector3 velocity)
    {
        GameObject.Find("SoccerBall").transform.position = position;
        Ball.velocity = velocity;
    }

    [Fact]
    public void FixedUpdateCapsTheSpeedAndPushesASlowLowBallDown()
    {
        // At height 5, upward y and z over the limits are cut to maxBallYVelo and maxBallZVelo
        // while x stays 1. A downward y of -20 is left uncut and only z is limited.
        Place(new Vector3(0f, 5f, 0f), new Vector3(1f, 20f, 30f));
        FixedStep();
        AssertNear(new Vector3(1f, Rules.maxBallYVelo, Rules.maxBallZVelo), Ball.velocity);
        Ball.velocity = new Vector3(0f, -20f, -30f);
        FixedStep();
        AssertNear(new Vector3(0f, -20f, -Rules.maxBallZVelo), Ball.velocity);
        Ball.velocity = new Vector3(0f, -1.2f, 1f);
        FixedStep();
        AssertNear(new Vector3(0f, -1.2f, 1f), Ball.velocity);
        // The slow downward velocity that height 5 left alone becomes -minBallYVelo at height 2.
        Place(new Vector3(0f, 2f, 0f), new Vector3(0f, -1.2f, 1f));
        FixedStep();
        AssertNear(new Vector3(0f, -Rules.minBallYVelo, 1f), Ball.velocity);
    }

    [Fact]
    public void MinimumZPushWaitsForGroundAndPlayerTouchesAndSparesTheBox()
    {
        Place(new Vector3(0f, 5f, 0f), new Vector3(0f, 0f, 1f));
        // A ground touch alone does not start the minimum z push; a player's body touch does, in
        // either z direction.
        Hit("SoccerBall", "Ground");
        FixedStep();
        Assert.Equal(1f, Ball.velocity.z);
        Hit("SoccerBall", "RedPlayer1Body_jnt");
        FixedStep();
        Assert.Equal(Rules.minBallZVelo, Ball.velocity.z);
        Ball.velocity = new Vector3(0f, 0f, -1f);
        FixedStep();
        Assert.Equal(-Rules.minBallZVelo, Ball.velocity.z);
        // At (0, 4, 8) the push is skipped and cezaSahasiIcinde is set.
        Place(new Vector3(0f, 4f, 8f), new Vector3(0f, 0f, 1f));
        FixedStep();
        Assert.Equal(1f, Ball.velocity.z);
        Assert.True(Rules.cezaSahasiIcinde);
    }

    [Fact]
    public void RightLegKickPausesTheMinimumZPushForAFifthOfASecond()
    {
        Hit("SoccerBall", "Ground");
        Hit("SoccerBall", "BluePlayer2LowerLeg_Right_jnt");
        Ball.velocity = new Vector3(0f, 0f, 1f);
        // After a right lower leg contact, z stays 1 at 0.15 s and is raised to minBallZVelo by
        // 0.25 s.
        Host.Run(0.15f);
        Assert.Equal(1f, Ball.velocity.z);
        Host.Run(0.1f);
        Assert.Equal(Rules.minBallZVelo, Ball.velocity.z);
    }

    [Fact]
    public void ContactsRecordTheTeamSwitchTheMassAndPlayTheirSounds()
    {
        Hit("SoccerBall", "BluePlayer1LowerLeg_Right_jnt");
        Assert.Equal("blue", PowerUps.lastHit);
        Assert.False(Rules.ballMinZSync);
        Hit("SoccerBall", "RedPlayer2Body_jnt");
        Assert.Equal("red", PowerUps.lastHit);
        // Mass stays ballStartMass through player contacts and switches to ballGamePlayMass on a
        // ground touch.
        Assert.Equal(Rules.ballStartMass, Ball.mass);
        Hit("SoccerBall", "Ground");
        Assert.Equal(Rules.ballGamePlayMass, Ball.mass);
        Assert.True(Rules.topYereCarpti);
        new GameObject("Crossbar") { tag = "kaleDirekUst" };
        Hit("SoccerBall", "Crossbar");
        Assert.Equal(new[] { "ballShootSound", "topYereCarma", "topDirek1" }, Played("effectSourceBall"));
    }

    [Fact]
    public void StrikerBoostScalesAShotTowardsTheOpponentsGoalOncePerSecond()
    {
        Vector3 boost = Rules.strikerCritShootVector;
        Buttons.twoplayersBlue_onebuttonmodeKickHold();
        Buttons.twoplayersRed_onebuttonmodeKickHold();
        Place(new Vector3(0f, 1f, 0f), new Vector3(0f, -2f, 4f));
        Hit("SoccerBall", "BluePlayer2LowerLeg_Right_jnt");
        // A boosted shot takes the size of y times boost.y and z times boost.z, so (0, -2, 4)
        // becomes (0, 2·boost.y, 4·boost.z).
        AssertNear(new Vector3(0f, 2f * boost.y, 4f * boost.z), Ball.velocity);
        Assert.False(Player("BluePlayer2").shootForceEnableFlag);

        Ball.velocity = new Vector3(0f, 3f, -4f);
        Hit("SoccerBall", "RedPlayer2LowerLeg_Right_jnt");
        AssertNear(new Vector3(0f, 3f * boost.y, -4f * boost.z), Ball.velocity);
        Ball.velocity = new Vector3(0f, 3f, -4f);
        Hit("SoccerBall", "RedPlayer2LowerLeg_Right_jnt");
        // A second red kick straight away is not boosted. After 1.05 s the same kick from z = 3 is
        // not boosted either, while one from z = 0 is.
        AssertNear(new Vector3(0f, 3f, -4f), Ball.velocity);
        Host.Run(1.05f);
        Place(new Vector3(0f, 1f, 3f), new Vector3(0f, 3f, -4f));
        Hit("SoccerBall", "RedPlayer2LowerLeg_Right_jnt");
        AssertNear(new Vector3(0f, 3f, -4f), Ball.velocity);
        Place(new Vector3(0f, 1f, 0f), new Vector3(0f, -3f, -4f));
        Hit("SoccerBall", "RedPlayer2LowerLeg_Right_jnt");
        AssertNear(new Vector3(0f, 3f * boost.y, -4f * boost.z), Ball.velocity);
        Ball.velocity = new Vector3(0f, 2f, 4f);
        Buttons.twoplayersBlue_onebuttonmodeKickHold();
        Hit("SoccerBall", "BluePlayer2LowerLeg_Right_jnt");
        AssertNear(new Vector3(0f, 2f * boost.y, 4f * boost.z), Ball.velocity);
    }

    [Fact]
    public void KeeperBoostNeedsTheStrikerCloseInFront()
    {
        Vector3 boost = Rules.gkCritShootVector;
        Place(new Vector3(0f, 1f, -4f), new Vector3(0f, 2f, 3f));
        Hit("SoccerBall", "BluePlayer1Body_jnt");
        // Red's keeper also turns a downward y upward: (0, -2, -3) becomes (0, 2·boost.y,
        // -3·boost.z).
        AssertNear(new Vector3(0f, 2f * boost.y, 3f * boost.z), Ball.velocity);
        Place(new Vector3(0f, 1f, 4f), new Vector3(0f, -2f, -3f));
        Hit("SoccerBall", "RedPlayer1Body_jnt");
        AssertNear(new Vector3(0f, 2f * boost.y, -3f * boost.z), Ball.velocity);
        Assert.False(Player("BluePlayer1").shootForceEnableFlag || Player("RedPlayer1").shootForceEnableFlag);
        GameObject.Find("RedPlayer2").transform.position = new Vector3(0f, 1f, -1f);
        Ball.velocity = new Vector3(0f, 2f, -3f);
        Hit("SoccerBall", "RedPlayer1Body_jnt");
        // With RedPlayer2 moved to z = -1, red's keeper contact with the ball at z = 4 leaves the
        // velocity unchanged.
        AssertNear(new Vector3(0f, 2f, -3f), Ball.velocity);
    }

    [Fact]
    public void HardHeaderFromAnotherPlayerKnocksTheHeaderDown()
    {
        GameObject blueHead = Player("BluePlayer2").physicsParts_[1];
        Hit("SoccerBall", "RedPlayer1Body_jnt");
        // A speed 1 under kafaPunchForce does not stun. A speed 1 over does not stun straight
        // after blue's own head contact, but it does once red has touched the ball in between.
        Ball.velocity = new Vector3(0f, 0f, -(Rules.kafaPunchForce - 1f));
        Hit("SoccerBall", blueHead);
        Assert.False(Player("BluePlayer2").isStunnedKafaPunch);
        Ball.velocity = new Vector3(0f, 0f, -(Rules.kafaPunchForce + 1f));
        Hit("SoccerBall", blueHead);
        Assert.False(Player("BluePlayer2").isStunnedKafaPunch);
        Hit("SoccerBall", "RedPlayer1Body_jnt");
        Hit("SoccerBall", blueHead);
        Assert.True(Player("BluePlayer2").isStunnedKafaPunch);
        Assert.Contains("kafaPunch", Played("effectSource"));
        Host.Run(0.6f);
        Hit("SoccerBall", "RedPlayer1Body_jnt");
        Hit("SoccerBall", blueHead);
        // A second stun at 0.6 s restarts the timer: the player is still stunned 0.95 s later and
        // free by 1.05 s.
        Host.Run(0.95f);
        Assert.True(Player("BluePlayer2").isStunnedKafaPunch);
        Host.Run(0.1f);
        Assert.False(Player("BluePlayer2").isStunnedKafaPunch);
    }

    [Fact]
    public void KickOffBlinksTheBallThenFreesItWithFreshFlags()
    {
        Hit("SoccerBall", "Ground");
        Hit("SoccerBall", "BluePlayer1Body_jnt");
        Rules.startFade();
        Assert.True(Ball.isKinematic);
        Assert.True(Rules.ilkVurus && Rules.ilkCarpis && !Rules.topYereCarpti);
        Assert.Equal(Rules.ballStartMass, Ball.mass);
        MeshRenderer look = Get<MeshRenderer>("SoccerBall");
        bool[] seen = new bool[7];
        // Sampled every 0.16 s, the ball shows hidden and shown three times and then stays shown,
        // after which it is no longer kinematic.
        for (int i = 0; i < 7; i++)
        {
            Host.Run(0.16f);
            seen[i] = look.enabled;
        }
        Assert.Equal(new[] { false, true, false, true, false, true, true }, seen);
        Assert.False(Ball.isKinematic);

        Place(new Vector3(1f, 2f, 3f), Vector3.zero);
        Host.Step();
        // The shadow lies at y 0.02, shifted by 0.65 of the ball's height in x and z, so a ball at
        // (1, 2, 3) puts it at (-0.3, 0.02, 1.7).
        AssertNear(new Vector3(1f - 2f * 0.65f, 0.02f, 3f - 2f * 0.65f), GameObject.Find("BallShadow").transform.position);
        Assert.Equal(0.99f, Rules.pmat.bounciness);
    }

    [Fact]
    public void StopFadeLeavesTheBallHeld()
    {
        Rules.startFade();
        Host.Run(0.2f);
        // Stopping 0.2 s in, while the ball is hidden, leaves it hidden and kinematic 2 s later.
        Rules.stopFade();
        Host.Run(2f);
        Assert.True(Ball.isKinematic);
        Assert.False(Get<MeshRenderer>("SoccerBall").enabled);
    }
}
