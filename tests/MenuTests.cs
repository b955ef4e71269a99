/*
 * Checks the main menu scene, build index 0, through its buttons. The checks read shown screens,
 * lock icons, PlayerPrefs, the loading bar and the clicks recorded on Lvl_controller's audio
 * source. Each test starts with Play.Scene(0), which first clears PlayerPrefs and the static
 * flags.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    static AudioSource Clicks => Play.Find<AudioSource>("Lvl_controller");

    /// <summary>
    /// Whether the lock is shown for each of levels 1 to 15, in order.
    /// </summary>
    static bool[] Locks => Enumerable.Range(1, 15).Select(level => Play.Shown("Lock_" + level)).ToArray();

    [Fact]
    public void StartShowsTheLevelsWithThoseAboveTheSavedLevelLockedAndBackReturns()
    {
        Play.Scene(0);
        // With 2 saved under LevelNumber, levels 1 to 3 are open and levels 4 to 15 are locked.
        PlayerPrefs.SetInt("LevelNumber", 2);
        Assert.True(Play.Click("Start"));
        Assert.False(Play.Shown("Main_screen"));
        Assert.True(Play.Shown("Levels_screen"));
        Assert.Equal(Enumerable.Range(1, 15).Select(level => level > 3), Locks);
        Assert.Single(Clicks.played);
        Play.Click("Back");
        Assert.True(Play.Shown("Main_screen"));
        Assert.False(Play.Shown("Levels_screen"));

        // With this static flag set, reloading the menu opens the levels screen directly and plays
        // no click.
        MenuController.Calledfrom_LevelsNext = true;
        SceneManager.LoadScene(0);
        Host.Frame();
        Assert.True(Play.Shown("Levels_screen"));
        Assert.Empty(Clicks.played);
    }

    [Fact]
    public void NextAfterALevelButtonFillsTheLoadingBarAndLoadsThatLevel()
    {
        Play.Scene(0);
        Play.Click("Start");
        // Next does nothing until a level button has been chosen.
        Assert.False(Play.Click("Next"));
        Play.Click("Level_3");
        Host.asyncLoadSeconds = 1;
        var bar = Play.Find<Image>("Fill");
        Assert.True(Play.Click("Next"));
        Assert.True(Play.Shown("Loading_screen"));
        Play.Run(0.5f);
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        // With a one-second load, the bar reads 0.4 half a second in, the menu is still active
        // then, and level 3 is active after 1.1 s.
        Assert.Equal(0.4f, bar.fillAmount, 2);
        Play.Run(0.6f);
        Assert.Equal(3, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void ExitAsksAndStoresTheAdFlagNoReturnsAndYesQuits()
    {
        Play.Scene(0);
        Play.Click("Exit");
        Assert.True(Play.Shown("Quit_panel"));
        Assert.False(Play.Shown("Main_screen"));
        // Opening the exit prompt stores 1 under LvlCompleteAdCallDB.
        Assert.Equal(1, PlayerPrefs.GetInt("LvlCompleteAdCallDB"));
        Play.Click("No");
        Assert.False(Play.Shown("Quit_panel"));
        Assert.True(Play.Shown("Main_screen"));
        Play.Click("Exit");
        Play.Click("Yes");
        Assert.True(Host.quit);
    }

    [Fact]
    public void RateAndTheSocialButtonsOpenTheirAddressesAndOtherValuesOnlyClick()
    {
        Play.Scene(0);
        Debug.logs.Clear();
        foreach (var button in new[] { "Rate", "Social_1", "Social_2", "Social_3" }) Play.Click(button);
        // There are five clicks in all, but only four distinct https addresses are opened; the
        // value 4 only plays a click.
        Play.Find<MenuController>("Lvl_controller").OnclickSocial_networks(4);
        Assert.Equal(4, Debug.logs.Distinct().Count(line => line.StartsWith("OpenURL https://")));
        Assert.Equal(5, Clicks.played.Count);
    }
}
