/*
 * Checks a first start, whose loading scene writes default preferences, fills a bar, plays its
 * animations and opens the main menu. It then checks that a second start on the same file reads
 * back the saved values instead of writing defaults again.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LoadingTests
{
    [Fact]
    public void FirstStartWritesDefaultsFillsTheBarAndASecondStartKeepsProgress()
    {
        // GetTempFileName creates the file, so it is deleted to make the first start find no saved
        // preferences.
        var file = Path.GetTempFileName();
        File.Delete(file);
        Game.Start(file);
        Game.Do("wait 2");
        Assert.Equal(750, PlayerPrefs.GetInt("totalCoins"));
        Assert.Equal("false", PlayerPrefs.GetString("level2Unlocked"));
        Assert.Equal("false", PlayerPrefs.GetString("Laser8Unlocked"));
        Assert.Equal("true", PlayerPrefs.GetString("Crosshair1Unlocked"));
        Assert.Equal(1, PlayerPrefs.GetInt("actualLaser"));
        Assert.Equal(10, PlayerPrefs.GetInt("level2Ships"));
        Assert.Equal(5, PlayerPrefs.GetInt("level3Ships"));
        // Two seconds in, the bar is at 0.6, to two decimals; the main menu arrives between 4.7
        // and 4.8 s.
        Assert.Equal(0.6f, Game.Get<Image>("loadingBar").fillAmount, 2);
        Game.Do("wait 1.5");
        Assert.Equal("LoadingTextUp", Game.Trigger("LoadingTextAnimator"));
        Assert.Equal("LoadingBarDown", Game.Trigger("LoadingBarAnimator"));
        Assert.False(Game.Shown("soundTest"));
        Game.Do("wait 0.3");
        Assert.True(Game.Shown("soundTest"));
        Game.Do("wait 0.9");
        Assert.Equal("Loading", Engine.SceneName);
        Game.Do("wait 0.1");
        Assert.Equal("Main_Menu", Engine.SceneName);

        PlayerPrefs.SetInt("totalCoins", 900);
        PlayerPrefs.SetString("level2Unlocked", "true");
        // Saving before the second start puts these values into the file that start reads.
        PlayerPrefs.Save();
        Game.Start(file);
        Game.Do("wait 0.1");
        Assert.Equal(900, PlayerPrefs.GetInt("totalCoins"));
        Assert.Equal("true", PlayerPrefs.GetString("level2Unlocked"));
        Assert.Equal("false", PlayerPrefs.GetString("level3Unlocked"));
        File.Delete(file);
    }
}
