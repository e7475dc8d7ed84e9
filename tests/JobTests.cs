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

    [Fact]
    public void Timer_CountsOnlyWhilePlaying_AndRollsAMinuteOverAtSixtySeconds()
    {
        Play(ToLevel("Easy", 1));
        Assert.Contains("Timer: 0:00", Then("wait 2.5"));
        Then("wait 0.5", "click OptionsButton");
        float counted = GameControl.control.seconds;
        Assert.True(counted > 0);
        Assert.Contains("Timer: 0:00", Then("wait 5"));
        Assert.Equal(counted, GameControl.control.seconds);
        Then("click OptionsClose");
        Engine.Run(59.6f - GameControl.control.seconds);
        Assert.Contains("Timer: 0:59", Host.Screen());
        Engine.Run(0.9f);
        Assert.Contains("Timer: 1:00", Host.Screen());
        Assert.Equal(1, GameControl.control.minutes);
        Assert.InRange(GameControl.control.seconds, 0.4f, 0.6f);
    }
}
