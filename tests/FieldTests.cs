using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Jobs 10, 11 and 16-19: launchers, speed zones, the follow camera, the keeper's area,
/// the ground flags and the drop shadow. The pieces that the example's scene doesn't hold are
/// built the same way here.</summary>
public class FieldTests : SceneTest
{
    static float Texture(string launcher)
    {
        return Get<MeshRenderer>(launcher).material.mainTextureScale.y;
    }

    [Fact]
    public void LauncherPushesTheBallAndNearbyPlayersThenLocksForASecond()
    {
        shooterShoot left = Get<shooterShoot>("shooterLeft");
        float readyTexture = Texture("shooterLeft");
        Vector3 push = left.shooterForceLeftBall / Ball.mass * Time.fixedDeltaTime;
        Hit("shooterLeft", "SoccerBall");
        AssertNear(push, Ball.velocity);
        AssertNear(left.shooterForceLeftPlayer / Get<Rigidbody>("BluePlayer1").mass * Time.fixedDeltaTime, Speed("BluePlayer1"));
        Assert.Equal(Vector3.zero, Speed("BluePlayer2"));
        Assert.Equal(3, Played("effectSource").Count(c => c == "potayaCarpma"));
        Assert.True(Texture("shooterLeft") < readyTexture);
        Hit("shooterLeft", "SoccerBall");
        AssertNear(push, Ball.velocity);
        Host.Run(1.05f);
        Assert.Equal(readyTexture, Texture("shooterLeft"));
        Hit("shooterLeft", "SoccerBall");
        AssertNear(push * 2f, Ball.velocity);
    }

    [Fact]
    public void LauncherPushesATouchingPlayerOnlyWhileAGoalCanBeScored()
    {
        Main.canGoal = false;
        Hit("shooterRight", "RedPlayer2Body_jnt");
        Hit("shooterRight", "SoccerBall");
        Assert.Equal(Vector3.zero, Speed("RedPlayer2"));
        Assert.Equal(Vector3.zero, Ball.velocity);
        Main.canGoal = true;
        Hit("shooterRight", "RedPlayer2Body_jnt");
        AssertNear(Get<shooterShoot>("shooterRight").shooterForceRightPlayer / Get<Rigidbody>("RedPlayer2").mass * Time.fixedDeltaTime, Speed("RedPlayer2"));
    }

    [Fact]
    public void ZoneArmsOnFirstEntryThenSlowsTheBallOnceASecond()
    {
        GameObject right = GameObject.Find("areaEffectorRight"), left = GameObject.Find("areaEffectorLeft");
        Ball.velocity = new Vector3(0f, 3.6f, 18f);
        Enter(right, "SoccerBall");
        AssertNear(new Vector3(0f, 3.6f, 18f), Ball.velocity);
        Enter(right, "SoccerBall");
        AssertNear(new Vector3(0f, 1f, 5f), Ball.velocity);
        Enter(right, "SoccerBall");
        Enter(left, "SoccerBall");
        AssertNear(new Vector3(0f, 1f, 5f), Ball.velocity);
        Host.Run(1.05f);
        Enter(right, "SoccerBall");
        AssertNear(new Vector3(0f, 1f / 3.6f, 5f / 3.6f), Ball.velocity);
    }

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

        state.state = InGameState_Script.InGameState.CORNER_DOING;
        Vector3 held = cam.transform.position;
        Host.Step();
        AssertNear(held, cam.transform.position);
        state.candidateToThrowIn = new GameObject("Taker");
        state.candidateToThrowIn.transform.position = new Vector3(5f, 1f, 5f);
        Host.Step();
        AssertNear(new Vector3(5f, 4f, -10f), cam.transform.position);
    }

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
        Host.Step();
        Assert.InRange(keeper.transform.position.z, -5.3f, -5.1f);
        Host.Run(3f);
        Assert.Equal(GoalKeeper_Script.GoalKeeper_State.AT_POST, k.state);
        Assert.Equal(new Vector3(0f, 1f, -9f), keeper.transform.position);
    }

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

        rightLeg.SendMessage("OnCollisionEnter2D", new Collision2D(ground));
        Assert.False(legs.RightOnGraound);
        rightLeg.SendMessage("OnCollisionEnter2D", new Collision2D(lowGround));
        Assert.True(legs.RightOnGraound && !legs.LeftOnGraund);
        rightLeg.SendMessage("OnCollisionExit2D", new Collision2D(lowGround));
        Assert.False(legs.RightOnGraound);
    }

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
