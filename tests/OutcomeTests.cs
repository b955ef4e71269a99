/*
 * Checks the two end screens without playing a level: a mission set accomplished by hand, and a
 * MissionFailed coroutine started by hand, both on level 6.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class OutcomeTests
{
    [Fact]
    public void AnAccomplishedMissionCountsDownTypesTheResultAndShowsTheClearedPanel()
    {
        Play.Scene(6);
        Play.Game.MissionAccomplished = true;
        // Bubbles and their sound start at once. The timer reads 3 after 1.1 s, the objective
        // message shows by 3.1 s, and the cleared panel by 5.1 s, when the timer reads 0.
        Play.Run(0.1f);
        Assert.True(Play.Shown("Bubbles") && Play.Find<ParticleSystem>("Bubbles").IsAlive(true));
        Assert.Equal("Bubble", Play.Find("Player").GetComponents<AudioSource>()[1].played.Single().name);
        Play.Run(1);
        Assert.Equal("3", Play.Find<Text>("Clear_Timer").text);
        Play.Run(2);
        Assert.True(Play.Shown("Objective_Achieved"));
        Assert.StartsWith(Play.Find<Text>("Achieved_Text").text, "Objective achieved!");
        Assert.False(Play.Shown("Cleared_Panel"));
        Play.Run(2);
        Assert.True(Play.Shown("Cleared_Panel"));
        Assert.False(Play.Shown("Objective_Achieved") || Play.Shown("Third_Person_Controller"));
        Assert.True(Play.Find<Sound_controller>("Sound_Controller").StopallSounds);
        // Both outcomes stop time, silence all sounds and store an ad flag in PlayerPrefs.
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(1, PlayerPrefs.GetInt("LvlCompleteAdCallDB"));
        Assert.Equal("0", Play.Find<Text>("Clear_Timer").text);
    }

    [Fact]
    public void AFailedMissionShowsTheFailedPanelOnceAfterItsDelay()
    {
        Play.Scene(6);
        var failed = Play.Find<Level_failed>("Level_Failed");
        // With a delay of 1, the failed panel shows between 0.9 and 1.1 s.
        failed.StartCoroutine(failed.MissionFailed(1));
        Play.Run(0.9f);
        Assert.False(Play.Shown("Failed_Panel"));
        Play.Run(0.2f);
        Assert.True(Play.Shown("Failed_Panel"));
        Assert.False(Play.Shown("Third_Person_Controller"));
        Assert.True(Play.Find<Sound_controller>("Sound_Controller").StopallSounds);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(1, PlayerPrefs.GetInt("LvlFailedAdCallDB"));
    }
}
