using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>One test a job of shared/JOBS.md, through the example's scenes and commands.</summary>
public class JobTests : GameTest
{
    [Fact]
    public void Countdown_ShowsThreeTwoOne_ThenReleasesTheBallAndHidesItself()
    {
        Assert.Contains("Countdown: 3", Play(ToLevel("Easy", 1)));
        Assert.Equal(RigidbodyConstraints.FreezeAll, Ball.constraints);
        Assert.Contains("Countdown: 2", Then("wait 1"));
        Assert.Contains("Countdown: 1", Then("wait 1"));
        var screen = Then("wait 1");
        Assert.DoesNotContain("Countdown", screen);
        Assert.Equal(RigidbodyConstraints.None, Ball.constraints);
        Assert.False(Object.FindObjectsOfType<CooldownScript>().Any());
    }
}
