/*
 * Drives the game's screens through Play clicks and timed runs. It checks which panels show,
 * Time.timeScale, AudioSource mute flags, saved PlayerPrefs values and whether the joystick is
 * active, across pause, retry, level unlocking and the objective panels.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class ScreenTests
{
    /// <summary>
    /// Expression-bodied, so each access looks the joystick up again instead of holding one found
    /// earlier.
    /// </summary>
    static ETCJoystick Joystick => Play.Find<ETCJoystick>("Joystick");

    [Fact]
    public void PauseStopsTimeAndMutesAllButTheSoundControllerAndResumeUndoesItOnce()
    {
        Play.Scene(5);
        Play.Click("Close_Objective");
        Play.Click("Pause");
        Play.Run(0.1f);
        Assert.True(Play.Shown("Pause_Panel"));
        Assert.False(Play.Shown("Gameplay_Panel") || Play.Shown("Third_Person_Controller"));
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(1, PlayerPrefs.GetInt("PauseAdCallDB"));
        var sources = Object.FindObjectsOfType(typeof(AudioSource)).Cast<AudioSource>().ToList();
        // The expected mute flag is name != "Sound_Controller": the source with that name must
        // stay unmuted and every other source must be muted.
        Assert.All(sources, source => Assert.Equal(source.name != "Sound_Controller", source.mute));

        Play.Click("Resume");
        Play.Run(0.1f);
        Assert.True(Play.Shown("Gameplay_Panel") && Play.Shown("Third_Person_Controller") && Joystick.activated);
        Assert.False(Play.Shown("Pause_Panel"));
        Assert.Equal(1, Time.timeScale);
        Assert.All(sources, source => Assert.False(source.mute));
        // This mute set by hand must still hold a frame later, so resume unmutes once rather than
        // on every frame.
        sources[0].mute = true;
        Play.Run(0.1f);
        Assert.True(sources[0].mute);
    }

    [Fact]
    public void RetryReloadsTheLevelAndHomeLoadsTheMenu()
    {
        Play.Scene(4);
        var before = Play.Game;
        Play.Click("Pause");
        Play.Click("Retry");
        Assert.Equal(4, SceneManager.GetActiveScene().buildIndex);
        // The reference taken before Retry now tests false while a fresh Play.Game tests true, so
        // the reload replaced the game object.
        Assert.False(before);
        Assert.True(Play.Game);
        Play.Click("Pause");
        Play.Click("Home");
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
    }

    [Theory]
    [InlineData(0, 1)]
    [InlineData(3, 3)]
    public void NextUnlocksTheNextLevelOnlyFromTheHighestAndOpensTheLevelsScreen(int saved, int after)
    {
        Play.Scene(1);
        PlayerPrefs.SetInt("LevelNumber", saved);
        Play.Game.MissionAccomplished = true;
        Play.Run(5.5f);
        // Click returns whether it succeeded, so Next must be clickable after the 5.5 run.
        Assert.True(Play.Click("Next"));
        Host.Frame();
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal(after, PlayerPrefs.GetInt("LevelNumber"));
        Assert.True(Play.Shown("Levels_screen"));
        Assert.False(Play.Shown("Lock_" + (after + 1)));
        Assert.True(Play.Shown("Lock_" + (after + 2)));
        Assert.Empty(Play.Find<AudioSource>("Lvl_controller").played);
    }

    [Fact]
    public void TheObjectiveTypesOutWithAClickPerLetterAndThePanelsTakeTheJoystick()
    {
        Play.Scene(7);
        var text = Play.Find<Text>("Mission_Text");
        var typewriter = Play.Find("Mission_Objective").GetComponents<AudioSource>()[1];
        Play.Run(0.5f);
        Assert.InRange(text.text.Length, 5, 10);
        // The typewriter sound plays once more than the letters shown, so 7 letters means 8 plays.
        Assert.Equal(text.text.Length + 1, typewriter.played.Count);
        // The full objective must start with the partly typed text, so the typed text has to be a
        // prefix of it.
        Assert.StartsWith(text.text, "Throw five things out of the house.");
        Assert.False(Joystick.activated);
        Play.Click("Close_Objective");
        Play.Run(0.1f);
        Assert.Equal("Throw five things out of the house.", text.text);
        Assert.True(Joystick.activated && !Play.Shown("Mission_Objective_Panel"));

        // Each (open, panel, close) triple must show its panel with the joystick off, then hide it
        // with the joystick back on.
        foreach (var (open, panel, close) in new[] { ("Objective", "Mission_Objective_Again", "Close_Objective_Again"), ("Instructions", "Instructions_Panel", "Close_Instructions") })
        {
            Play.Click(open);
            Assert.True(Play.Shown(panel) && !Joystick.activated);
            Play.Click(close);
            Assert.True(!Play.Shown(panel) && Joystick.activated);
        }
    }
}
