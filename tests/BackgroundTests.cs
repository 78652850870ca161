using UnityEngine;
using Xunit;

/// <summary>Jobs 24-25: the crowd's bobbing and the background traffic.</summary>
public class BackgroundTests : SceneTest
{
    [Fact]
    public void CrowdSidesBobBetweenTheirHeightsEachInItsOwnRhythm()
    {
        Transform blue = GameObject.Find("crowd1").transform, red = GameObject.Find("crowd2").transform;
        float blueDown = -1f, redDown = -1f, blueUpAgain = -1f;
        while (Time.time < 3f)
        {
            Host.Step();
            Assert.InRange(blue.localPosition.y, -12.3201f, -12.2199f);
            Assert.InRange(red.localPosition.y, -12.3201f, -12.2199f);
            if (blueDown < 0f && blue.localPosition.y <= -12.3199f) blueDown = Time.time;
            if (redDown < 0f && red.localPosition.y <= -12.3199f) redDown = Time.time;
            if (blueDown > 0f && blueUpAgain < 0f && blue.localPosition.y >= -12.2201f) blueUpAgain = Time.time;
        }
        Assert.Equal(0.6f, blueDown, 1);
        Assert.InRange(redDown - blueDown, 0.1f, 0.14f);
        Assert.Equal(0.6f, blueUpAgain - blueDown, 1);
        Assert.Equal(-8.490974f, GameObject.Find("crowd1_1").transform.localPosition.x);
    }

    [Fact]
    public void VehiclesDrive150UnitsTurnAndComeBack()
    {
        Transform car = GameObject.Find("arac1").transform, other = GameObject.Find("arac2").transform;
        float start = car.position.z, otherStart = other.position.z, far = start, otherFar = otherStart;
        while (Time.time < 60f && (far < start + 150f || car.position.z > start))
        {
            Host.Step();
            far = Mathf.Abs(car.position.z - start) > Mathf.Abs(far - start) ? car.position.z : far;
            otherFar = Mathf.Abs(other.position.z - otherStart) > Mathf.Abs(otherFar - otherStart) ? other.position.z : otherFar;
            Assert.Equal(0f, car.position.y);
        }
        Assert.Equal(start + 150f, far, 3);
        Assert.Equal(otherStart - 150f, otherFar, 3);
        Assert.Equal(start, car.position.z, 3);
        Host.Run(1.05f);
        AssertNear(Quaternion.Euler(0f, 180f, 0f) * Vector3.forward, car.forward);
    }
}
