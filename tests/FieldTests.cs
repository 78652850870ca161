/*
 * Drives the field pieces of the scene through SceneTest's helpers and checks the physics and
 * state they leave behind: the launchers, the speed zones, the follow camera, the keeper's area,
 * the ground-check scripts and the drop shadow. Expected velocities come from Pushed, which turns
 * a force into the change it makes in one fixed step. Launcher readiness is read through Texture.
 * Pieces the scene lacks are built in the test, stepped with Host, then driven by sending Unity's
 * trigger and collision messages to them directly.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Launchers, speed zones, the follow camera, the keeper's area,
/// the ground flags and the drop shadow. The pieces that the example's scene doesn't hold are
/// built the same way here.</summary>
public class FieldTests : SceneTest
{
    /// <summary>
    /// The y scale of the launcher's material texture serves as its readiness mark: the tests
    /// expect it to drop when the launcher fires and to return to its earlier value once the lock
    /// ends.
    /// </summary>
    static float Texture(string launcher)
    {
        return Get<MeshRenderer>(launcher).material.mainTextureScale.y;
    }

    static Vector3 Pushed(Vector3 force, string name)
    {
        // Velocity change from applying the force for one fixed step, F / m × dt; a force of (0,
        // 0, 500) on a 10 kg body with dt 0.02 gives (0, 0, 1).
        return force / Get<Rigidbody>(name).mass * Time.fixedDeltaTime;
    }

    /// <summary>
    /// Each row names the player placed level with the centre at z 0; that player must stay still
    /// while the others, nearer the launcher, get the player push.
    /// </summary>
    [Theory]
    [InlineData("shooterLeft", "BluePlayer2")]
    [InlineData("shooterLeft", "RedPlayer1")]
    [InlineData("shooterRight", "BluePlayer2")]
    [InlineData("shooterRight", "RedPlayer1")]
    public void LauncherPushesTheBallAndNearbyPlayersThenLocksForASecond(string launcher, string far)
    {
        shooterShoot shooter = Get<shooterShoot>(launcher);
        bool left = launcher == "shooterLeft";
        Vector3 ballForce = left ? shooter.shooterForceLeftBall : shooter.shooterForceRightBall;
        Vector3 playerForce = left ? shooter.shooterForceLeftPlayer : shooter.shooterForceRightPlayer;
        string[] players = { "BluePlayer1", "BluePlayer2", "RedPlayer1", "RedPlayer2" };
        foreach (string player in players)
            GameObject.Find(player).transform.position = new Vector3(0f, 1f, GameObject.Find(launcher).transform.position.z * (player == far ? 0f : 0.7f));
        float readyTexture = Texture(launcher);
        Hit(launcher, "SoccerBall");
        AssertNear(Pushed(ballForce, "SoccerBall"), Ball.velocity);
        foreach (string player in players)
            AssertNear(player == far ? Vector3.zero : Pushed(playerForce, player), Speed(player));
        Assert.Single(Played("effectSource"), c => c == "potayaCarpma");
        Assert.True(Texture(launcher) < readyTexture);
        // A second hit while locked leaves the ball at one push, so firing is blocked until the
        // texture comes back.
        Hit(launcher, "SoccerBall");
        AssertNear(Pushed(ballForce, "SoccerBall"), Ball.velocity);
        Host.Run(1.05f);
        Assert.Equal(readyTexture, Texture(launcher));
        Hit(launcher, "SoccerBall");
        // After the lock ends, the third hit adds a second push on top of the first, giving twice
        // one push.
        AssertNear(Pushed(ballForce, "SoccerBall") * 2f, Ball.velocity);
    }

    /// <summary>
    /// Both launchers against every player: pushes happen only while Main.canGoal is true, and a
    /// second touch during the lock adds nothing.
    /// </summary>
    [Theory]
    [InlineData("shooterLeft", "BluePlayer1")]
    [InlineData("shooterLeft", "BluePlayer2")]
    [InlineData("shooterLeft", "RedPlayer1")]
    [InlineData("shooterLeft", "RedPlayer2")]
    [InlineData("shooterRight", "BluePlayer1")]
    [InlineData("shooterRight", "BluePlayer2")]
    [InlineData("shooterRight", "RedPlayer1")]
    [InlineData("shooterRight", "RedPlayer2")]
    public void LauncherPushesATouchingPlayerOnceAndOnlyWhileAGoalCanBeScored(string launcher, string player)
    {
        shooterShoot shooter = Get<shooterShoot>(launcher);
        // With canGoal false, hits on the player and on the ball leave both at rest.
        Main.canGoal = false;
        Hit(launcher, player + "Body_jnt");
        Hit(launcher, "SoccerBall");
        Assert.Equal(Vector3.zero, Speed(player));
        Assert.Equal(Vector3.zero, Ball.velocity);
        Main.canGoal = true;
        Hit(launcher, player + "Body_jnt");
        Hit(launcher, player + "Body_jnt");
        // Two touches in a row still give one push, because the first one locks the launcher.
        AssertNear(Pushed(launcher == "shooterLeft" ? shooter.shooterForceLeftPlayer : shooter.shooterForceRightPlayer, player), Speed(player));
        Assert.True(Texture(launcher) < 1f);
    }

    /// <summary>
    /// The first entry only arms a zone; a later entry slows the ball by dividing its velocity by
    /// 3.6, so (0, 3.6, 18) becomes (0, 1, 5).
    /// </summary>
    [Fact]
    public void ZoneArmsOnFirstEntryThenSlowsTheBallOnceASecond()
    {
        GameObject right = GameObject.Find("areaEffectorRight"), left = GameObject.Find("areaEffectorLeft");
        Ball.velocity = new Vector3(0f, 3.6f, 18f);
        Enter(right, "SoccerBall");
        AssertNear(new Vector3(0f, 3.6f, 18f), Ball.velocity);
        Enter(right, "SoccerBall");
        AssertNear(new Vector3(0f, 1f, 5f), Ball.velocity);
        // More entries in the same second leave the velocity as it is: one into this zone, and a
        // first entry into the left zone, which only arms that zone.
        Enter(right, "SoccerBall");
        Enter(left, "SoccerBall");
        AssertNear(new Vector3(0f, 1f, 5f), Ball.velocity);
        // After a second the right zone slows the ball again by the same factor: (0, 1, 5) becomes
        // (0, 1/3.6, 5/3.6).
        Host.Run(1.05f);
        Enter(right, "SoccerBall");
        AssertNear(new Vector3(0f, 1f / 3.6f, 5f / 3.6f), Ball.velocity);
    }

    /// <summary>
    /// The camera starts at the origin. After one step in ONGOING it has covered 5% of the way to
    /// target plus offset, and it looks at the target.
    /// </summary>
    [Fact]
    public void FollowCameraClosesOnItsTargetInPlayAndSnapsBehindTheCornerTaker()
    {
        GameObject cam = new GameObject("FollowCam");
        InGameState_Script state = cam.AddComponent<InGameState_Script>();
        Camera_Script follow = cam.AddComponent<Camera_Script>();
        follow.target = GameObject.Find("SoccerBall").transform;
        follow.targetOffsetPos = new Vector3(0f, 3f, -10f);
        state.state = InGameState_Script.InGameState.ONGOING;
        Host.Step();
        Vector3 goal = follow.target.position + follow.targetOffsetPos;
        AssertNear(goal * 0.05f, cam.transform.position);
        AssertNear((follow.target.position - cam.transform.position).normalized, cam.transform.forward);

        // In CORNER_DOING with no taker set, the camera holds still.
        state.state = InGameState_Script.InGameState.CORNER_DOING;
        Vector3 held = cam.transform.position;
        Host.Step();
        AssertNear(held, cam.transform.position);
        state.candidateToThrowIn = new GameObject("Taker");
        state.candidateToThrowIn.transform.position = new Vector3(5f, 1f, 5f);
        // With a taker at (5, 1, 5), the camera jumps in one step to the taker's x, the taker's y
        // plus the offset y of 3, and the offset z of −10 alone, giving (5, 4, −10).
        Host.Step();
        AssertNear(new Vector3(5f, 4f, -10f), cam.transform.position);
    }

    /// <summary>
    /// The first step records the keeper's post at (0, 1, −9). Only the keeper's own collider
    /// leaving the area sends it to GO_ORIGIN; the ball leaving changes nothing.
    /// </summary>
    [Fact]
    public void KeeperLeavingItsAreaGoesBackToItsPost()
    {
        GameObject keeper = new GameObject("Keeper") { tag = "GoalKeeper" };
        keeper.transform.position = new Vector3(0f, 1f, -9f);
        keeper.AddComponent<Collider>();
        GoalKeeper_Script k = keeper.AddComponent<GoalKeeper_Script>();
        GameObject area = new GameObject("KeeperArea");
        area.AddComponent<Area_Script>();
        Host.Step();
        keeper.transform.position = new Vector3(3f, 1f, -5f);
        area.SendMessage("OnTriggerExit", GameObject.Find("SoccerBall").GetComponent<Collider>());
        Assert.Equal(GoalKeeper_Script.GoalKeeper_State.AT_POST, k.state);
        area.SendMessage("OnTriggerExit", keeper.GetComponent<Collider>());
        Assert.Equal(GoalKeeper_Script.GoalKeeper_State.GO_ORIGIN, k.state);
        // One step moves the keeper back only part of the way, from z −5 to between −5.1 and −5.3.
        // Within three seconds it reaches the post exactly and is AT_POST again.
        Host.Step();
        Assert.InRange(keeper.transform.position.z, -5.3f, -5.1f);
        Host.Run(3f);
        Assert.Equal(GoalKeeper_Script.GoalKeeper_State.AT_POST, k.state);
        Assert.Equal(new Vector3(0f, 1f, -9f), keeper.transform.position);
    }

    /// <summary>
    /// GroundCheck on a foot sets PlayerController's flags from trigger stay and exit with objects
    /// tagged "Ground". LegGraundCheck sets PlayerScript's flags from collisions. isLeft and
    /// LeftOrLeg pick which side's flag changes.
    /// </summary>
    [Fact]
    public void FeetAndLegsSetTheirGroundFlags()
    {
        GameObject player = new GameObject("Player2D");
        PlayerController feet = player.AddComponent<PlayerController>();
        PlayerScript legs = player.AddComponent<PlayerScript>();
        GameObject leftFoot = new GameObject("LeftFoot"), rightLeg = new GameObject("RightLeg");
        leftFoot.transform.parent = player.transform;
        rightLeg.transform.parent = player.transform;
        leftFoot.AddComponent<GroundCheck>().isLeft = true;
        rightLeg.AddComponent<LegGraundCheck>().LeftOrLeg = false;
        GameObject ground = new GameObject("Ground2D") { tag = "Ground" };
        ground.AddComponent<Collider2D>();
        GameObject lowGround = new GameObject("ground2D") { tag = "ground" };
        lowGround.AddComponent<Collider2D>();

        leftFoot.SendMessage("OnTriggerStay2D", ground.GetComponent<Collider2D>());
        Assert.True(feet.leftOnGround && !feet.rightOnGround);
        leftFoot.SendMessage("OnTriggerExit2D", ground.GetComponent<Collider2D>());
        Assert.False(feet.leftOnGround);

        // The leg check ignores the "Ground" tag and responds only to the lowercase "ground" tag.
        rightLeg.SendMessage("OnCollisionEnter2D", new Collision2D(ground));
        Assert.False(legs.RightOnGraound);
        rightLeg.SendMessage("OnCollisionEnter2D", new Collision2D(lowGround));
        Assert.True(legs.RightOnGraound && !legs.LeftOnGraund);
        rightLeg.SendMessage("OnCollisionExit2D", new Collision2D(lowGround));
        Assert.False(legs.RightOnGraound);
    }

    /// <summary>
    /// After 0.2 s the shadow sits at the parent's position plus zeropos, lowered by 0.1 on y.
    /// </summary>
    [Fact]
    public void DropShadowSitsAtItsOffsetJustBelowItsParent()
    {
        GameObject owner = new GameObject("ShadowOwner");
        owner.transform.position = new Vector3(2f, 3f, 4f);
        GameObject shadow = new GameObject("Shadow");
        shadow.transform.parent = owner.transform;
        DropShadow drop = shadow.AddComponent<DropShadow>();
        Host.Run(0.2f);
        AssertNear(owner.transform.position + drop.zeropos - new Vector3(0f, 0.1f, 0f), shadow.transform.position);
    }
}
