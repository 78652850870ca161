/*
 * Drives the sound, camera-follow, camera-shake and frame-rate-check components of a freshly built
 * scene and checks what they leave behind. Sounds are triggered directly or through SendMessage,
 * and the recorded clip names are compared, with Host.Run advancing game time between calls to
 * probe cooldowns. Camera tests run the scene for seconds before comparing positions within a
 * tolerance. The fps tests fix Time.deltaTime, start the check coroutine by name, then read the
 * log, recorder and PlayerPrefs.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Sounds, the chase and in-game cameras, camera shake and the fps check.</summary>
public class SoundAndCameraTests : SceneTest
{
    /// <summary>
    /// Both look the component up by tag on each access, so they refer to the scene the current
    /// test built.
    /// </summary>
    static effectController Effects { get { return GameObject.FindWithTag("effectSource").GetComponent<effectController>(); } }
    static effectControllerBall BallEffects { get { return GameObject.FindWithTag("effectSourceBall").GetComponent<effectControllerBall>(); } }

    [Theory]
    [InlineData("effectSource", "PlayClick", "Click", 1)]
    [InlineData("effectSource", "playJumpUp", "swooshBacak1", 1)]
    [InlineData("effectSource", "playPopInst", "popInst", 3)]
    [InlineData("effectSource", "playPopTake", "popTake", 3)]
    [InlineData("effectSource", "playMultiClick", "multiClick", 3)]
    [InlineData("effectSource", "playJumpDown", "jumpDownSound", 1)]
    [InlineData("effectSource", "PlaymacSonu", "hakemDudukMacSonu", 2)]
    [InlineData("effectSource", "PlaykafaPunch", "kafaPunch", 1)]
    [InlineData("effectSource", "PlayhakemDudukKisa", "hakemDudukKisa", 1)]
    [InlineData("effectSource", "bigwingold", "bigwin", 1)]
    [InlineData("effectSource", "coin_spending", "cspend", 9)]
    [InlineData("effectSource", "unlockedform", "bigwin", 1)]
    [InlineData("effectSource", "PotayaCarpma", "potayaCarpma", 1)]
    [InlineData("effectSourceBall", "PlayTopDirek", "topDirek1", 1)]
    [InlineData("effectSourceBall", "PlayBasket", "basket_", 1)]
    [InlineData("effectSourceBall", "MacBitti", "macBitti", 1)]
    [InlineData("effectSourceBall", "PotayaCarpma", "potayaCarpma", 1)]
    public void EachSoundCallPlaysItsClips(string source, string call, string clip, int times)
    {
        GameObject.FindWithTag(source).SendMessage(call, null);
        // The whole played list must equal the clip repeated the given count: coin_spending, for
        // example, must play cspend exactly nine times and nothing else.
        Assert.Equal(Enumerable.Repeat(clip, times), Played(source));
    }

    [Fact]
    public void PunchRepeatsOneClipAndTheJumpKeepsItsCooldown()
    {
        // playPunch records three plays of one clip. A PlayJump right after another adds nothing,
        // but one made after 0.02 s of game time plays again.
        Effects.playPunch();
        Assert.Equal(3, Played("effectSource").Count);
        Assert.Single(Played("effectSource").Distinct());
        Effects.PlayJump();
        Effects.PlayJump();
        Assert.Single(Played("effectSource"), c => c == "Jump");
        Host.Run(0.02f);
        Effects.PlayJump();
        Assert.Equal(2, Played("effectSource").Count(c => c == "Jump"));
    }

    [Fact]
    public void BallSoundCooldownIsShorterWhileATeamAttacks()
    {
        // With no team attacking, a second kick and ground-hit 0.2 s later are both held back, so
        // only one of each is recorded.
        BallEffects.BallKickSound();
        BallEffects.PlayTopYereCarpma();
        Host.Run(0.2f);
        BallEffects.BallKickSound();
        BallEffects.PlayTopYereCarpma();
        Assert.Equal(new[] { "ballShootSound", "topYereCarma" }, Played("effectSourceBall"));
        // Once blueAttacking is set, kicks 0.2 s apart both play, giving three ballShootSound in
        // total.
        Host.Run(0.85f);
        Main.blueAttacking = true;
        BallEffects.BallKickSound();
        Host.Run(0.2f);
        BallEffects.BallKickSound();
        Assert.Equal(3, Played("effectSourceBall").Count(c => c == "ballShootSound"));
    }

    [Fact]
    public void BallHitPlaysEachOfTheThreeHitSounds()
    {
        // Thirty pairs of calls 0.03 s apart yield thirty plays, so the second call of each pair
        // is held back. With the random state seeded to 1 by the base class, all three clip names
        // appear.
        for (int i = 0; i < 30; i++)
        {
            BallEffects.PlayBallHit();
            BallEffects.PlayBallHit();
            Host.Run(0.03f);
        }
        Assert.Equal(30, Played("effectSourceBall").Count);
        Assert.Equal(new[] { "ballSek1", "ballSek2", "ballSek3" }, Played("effectSourceBall").Distinct().OrderBy(c => c));
    }

    [Fact]
    public void CamerasTakeTheAttackingTeamsViewAndCarryTheSounds()
    {
        Transform chase = GameObject.Find("ChaseCam1").transform, inGame = GameObject.Find("inGameCam1").transform;
        Main.redttacking = true;
        Host.Run(6f);
        // After 6 s with red attacking, the chase camera settles at (14.4, 14, 12.3) and the
        // in-game camera sits 2 units past RedPlayer1 in z.
        AssertNear(new Vector3(14.4f, 14f, 12.3f), chase.position, 0.02f);
        AssertNear(new Vector3(3.5f, 4.587f, GameObject.Find("RedPlayer1").transform.position.z + 2f), inGame.position, 0.02f);
        AssertNear(Quaternion.Euler(36f, -128f, 0f) * Vector3.forward, chase.forward, 0.02f);
        Assert.Equal(chase.position, GameObject.Find("SoundSources").transform.position);

        GameObject.Find("SoccerBall").transform.position = new Vector3(0f, 8f, 0f);
        Main.redttacking = false;
        Main.blueAttacking = true;
        Host.Run(6f);
        // For blue, the chase camera mirrors to z -12.3 at height 15, and the in-game camera sits
        // 2 units behind BluePlayer1.
        AssertNear(new Vector3(14.4f, 15f, -12.3f), chase.position, 0.02f);
        AssertNear(new Vector3(3.5f, 4.587f, GameObject.Find("BluePlayer1").transform.position.z - 2f), inGame.position, 0.02f);
    }

    [Fact]
    public void ShakesMoveTheCameraAroundItsPlaceAndPutItBack()
    {
        FPSDisplay cam = Get<FPSDisplay>("ChaseCam1");
        Vector3 place = cam.transform.position;
        cam.ShakeCam();
        float furthest = 0f;
        // Each axis must stay within 1 unit of the start, yet the camera must move more than 0.1
        // units at some point.
        for (int i = 0; i < 60; i++)
        {
            Host.Step();
            Vector3 off = cam.transform.position - place;
            Assert.True(Mathf.Abs(off.x) <= 1f && Mathf.Abs(off.y) <= 1f && Mathf.Abs(off.z) <= 1f);
            furthest = System.Math.Max(furthest, off.magnitude);
        }
        Assert.True(furthest > 0.1f);
        Host.Run(0.4f);
        Assert.Equal(place, cam.transform.position);
        // ShakeCamDirek moves the camera on the next frame and restores it exactly within 0.2 s.
        cam.ShakeCamDirek();
        Host.Step();
        Assert.NotEqual(place, cam.transform.position);
        Host.Run(0.2f);
        Assert.Equal(place, cam.transform.position);
    }

    [Fact]
    public void SlowFramesInReplayModeStopTheRecordingAndSaveTheShutdown()
    {
        // At 1/30 s per frame, the logged average starts with 3, as 30 would.
        Time.deltaTime = 1f / 30f;
        Main.replayMode = true;
        Everyplay.StartRecording();
        Get<FPSDisplay>("ChaseCam1").StartCoroutine("fpsCheckStart");
        Host.Run(3.8f);
        Assert.Contains("AverageFps = 3", log.ToString());
        Assert.False(Everyplay.IsRecording());
        Assert.False(Main.replayMode);
        Assert.False(Main.settingsPanel.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("EVERYPLAYFULLCLOSE"));
    }

    [Theory]
    [InlineData(1f / 60f, true)]
    [InlineData(1f / 30f, false)]
    public void FastFramesOrNoReplayModeKeepTheRecording(float frameTime, bool replayMode)
    {
        // In both rows recording continues and the key stays 0, its value after the base class
        // cleared PlayerPrefs.
        Time.deltaTime = frameTime;
        Main.replayMode = replayMode;
        Everyplay.StartRecording();
        Get<FPSDisplay>("inGameCam1").StartCoroutine("fpsCheckStart");
        Host.Run(4.5f);
        Assert.Contains("AverageFps", log.ToString());
        Assert.True(Everyplay.IsRecording());
        Assert.Equal(replayMode, Main.replayMode);
        Assert.Equal(0, PlayerPrefs.GetInt("EVERYPLAYFULLCLOSE"));
    }
}
