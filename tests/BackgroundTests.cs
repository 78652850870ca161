/*
 * Steps the scene through simulated time and checks the crowd objects' vertical bobbing and the
 * two vehicles' drive out and back along z, recording when each first reaches a bound.
 */
using UnityEngine;
using Xunit;

/// <summary>The crowd's bobbing and the background traffic.</summary>
public class BackgroundTests : SceneTest
{
    [Fact]
    public void CrowdSidesBobBetweenTheirHeightsEachInItsOwnRhythm()
    {
        Transform blue = GameObject.Find("crowd1").transform, red = GameObject.Find("crowd2").transform;
        Transform blueBack = GameObject.Find("crowd1_1").transform, redBack = GameObject.Find("crowd2_1").transform;
        // -1 marks a time not yet seen, since Time.time is positive after the first Step; -20
        // starts each running maximum below the expected top of -9.74.
        float blueDown = -1f, redDown = -1f, blueUpAgain = -1f, blueBackTop = -20f, redBackTop = -20f;
        while (Time.time < 3f)
        {
            Host.Step();
            Assert.InRange(blue.localPosition.y, -12.3201f, -12.2199f);
            Assert.InRange(red.localPosition.y, -12.3201f, -12.2199f);
            blueBackTop = System.Math.Max(blueBackTop, blueBack.localPosition.y);
            redBackTop = System.Math.Max(redBackTop, redBack.localPosition.y);
            if (blueDown < 0f && blue.localPosition.y <= -12.3199f) blueDown = Time.time;
            if (redDown < 0f && red.localPosition.y <= -12.3199f) redDown = Time.time;
            if (blueDown > 0f && blueUpAgain < 0f && blue.localPosition.y >= -12.2201f) blueUpAgain = Time.time;
        }
        // Precision 1 means one decimal place. Blue first reaches the bottom about 0.6 s in and is
        // back at the top about 0.6 s later, and red lags blue by 0.1 to 0.14 s.
        Assert.Equal(0.6f, blueDown, 1);
        Assert.InRange(redDown - blueDown, 0.1f, 0.14f);
        Assert.Equal(0.6f, blueUpAgain - blueDown, 1);
        Assert.Equal(-9.74f, blueBackTop, 3);
        Assert.Equal(-9.74f, redBackTop, 3);
    }

    [Fact]
    public void VehiclesDrive150UnitsTurnAndComeBack()
    {
        Transform car = GameObject.Find("arac1").transform, other = GameObject.Find("arac2").transform;
        float start = car.position.z, otherStart = other.position.z;
        bool there = false, back = false, otherThere = false, otherBack = false;
        while (Time.time < 50f)
        {
            Host.Step();
            Assert.InRange(car.position.z, start - 0.001f, start + 150.001f);
            Assert.InRange(other.position.z, otherStart - 150.001f, otherStart + 0.001f);
            Assert.Equal(0f, car.position.y);
            there |= car.position.z > start + 149.999f;
            otherThere |= other.position.z < otherStart - 149.999f;
            if (there && !back && car.position.z < start + 0.001f)
            {
                back = true;
                // Waits 1.05 s after the return so the turn is done, then checks the car faces -Z,
                // a 180 degree turn about Y.
                Host.Run(1.05f);
                AssertNear(Quaternion.Euler(0f, 180f, 0f) * Vector3.forward, car.forward);
            }
            otherBack |= otherThere && other.position.z > otherStart - 0.001f;
        }
        Assert.True(back && otherBack);
    }
}
