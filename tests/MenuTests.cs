/*
 * Drives the main menu, settings and level list with clicks and waits, and checks the scenes,
 * panels, sprites, sounds and preferences that follow. Each test begins at the main menu through
 * Game.Menu. Sound effects are switched by writing SoundEffects before the clicks that would play
 * a sound.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests
{
    [Fact]
    public void MainMenuPlaysMusicOnceAndItsButtonsOpenScenesAndPanels()
    {
        Game.Menu();
        // Held to check that the same music object survives the scene round trips below.
        var music = MenuManager.audioBackground;
        Assert.True(music.isPlaying);

        PlayerPrefs.SetString("SoundEffects", "false");
        Game.Do("click InfosGame");
        Assert.False(Game.Playing("panelSound"));
        Assert.True(Game.Shown("backgroundPanel"));
        Assert.Equal("InfosPanelDown", Game.Trigger("infosPanelAnimation"));
        // The dimming panel outlasts the closing click by between 0.4 and 0.6 s.
        Game.Do("click InfosPanelOff", "wait 0.4");
        Assert.True(Game.Shown("backgroundPanel"));
        Game.Do("wait 0.2");
        Assert.False(Game.Shown("backgroundPanel"));

        PlayerPrefs.SetString("SoundEffects", "true");
        Game.Do("click ExitGame");
        Assert.True(Game.Playing("panelSound"));
        Assert.Equal("PanelExitOn", Game.Trigger("animator"));
        Assert.True(Game.Shown("backgroundPanel"));
        Game.Do("click ExitGameNo", "wait 0.6");
        Assert.Equal("PanelExitOff", Game.Trigger("animator"));
        Assert.False(Game.Shown("backgroundPanel"));

        // Each menu button opens its scene between 0.6 and 0.8 s after the click, and each back
        // button returns within 0.5 s.
        foreach (var (button, scene, back) in new[] { ("PlayButton", "LevelSelect", "BackMainMenu"), ("SettingsButton", "Settings", "BackMainMenuButton"), ("ShopButton", "GameOptions", "MainMenuBack") })
        {
            Game.Do("click " + button, "wait 0.6");
            Assert.Equal("Main_Menu", Engine.SceneName);
            Game.Do("wait 0.2");
            Assert.Equal(scene, Engine.SceneName);
            Game.Do("click " + back, "wait 0.5");
            Assert.Equal("Main_Menu", Engine.SceneName);
        }
        // The music source is static on MenuManager, so after every round trip the same instance
        // must still play while the menu's own backgroundMusic object stays silent.
        Assert.Same(music, MenuManager.audioBackground);
        Assert.True(music.isPlaying);
        Assert.False(Game.Playing("backgroundMusic"));

        Game.Do("click ExitGameYes");
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void SettingsShowAndFlipMusicAndEffects()
    {
        Game.Menu();
        Game.Do("click SettingsButton", "wait 1");
        Assert.Equal("SoundOn", Game.Sprite("musicButton"));
        Assert.Equal("SoundOn", Game.Sprite("effectsButton"));

        // One click on each button turns music and effects off, stores "false" and swaps the
        // sprites; with effects off the back button then makes no sound.
        Game.Do("click BackgroundMusicButton", "click SoundEffectsButton");
        Assert.False(MenuManager.audioBackground.isPlaying);
        Assert.Equal("false", PlayerPrefs.GetString("BackgroundMusic"));
        Assert.Equal("false", PlayerPrefs.GetString("SoundEffects"));
        Assert.Equal("SoundOff", Game.Sprite("musicButton"));
        Assert.Equal("SoundOff", Game.Sprite("effectsButton"));
        Game.Do("click BackMainMenuButton");
        Assert.False(Game.Playing("backButtonSound"));
        // Reopening settings must show the stored off state and keep the music stopped.
        Game.Do("wait 0.5", "click SettingsButton", "wait 1");
        Assert.False(MenuManager.audioBackground.isPlaying);
        Assert.Equal("SoundOff", Game.Sprite("musicButton"));
        Assert.Equal("SoundOff", Game.Sprite("effectsButton"));

        // Clicking both again restarts the music and sets effects back to "true".
        Game.Do("click BackgroundMusicButton", "click SoundEffectsButton");
        Assert.True(MenuManager.audioBackground.isPlaying);
        Assert.Equal("true", PlayerPrefs.GetString("SoundEffects"));
        Assert.Equal("SoundOn", Game.Sprite("effectsButton"));
    }

    [Fact]
    public void LevelListShowsUnlockedLevelsAndStarsAndEachLevelButtonSetsItsCounters()
    {
        Game.Menu();
        // Written before the list opens, so it shows level 2 open, level 3 locked and each level's
        // stars sprite, stars0 where none are stored.
        PlayerPrefs.SetString("level2Unlocked", "true");
        PlayerPrefs.SetInt("level1Stars", 1);
        PlayerPrefs.SetInt("level2Stars", 3);
        Game.Do("click PlayButton", "wait 1");
        Assert.True(Game.Shown("Level2"));
        Assert.False(Game.Shown("lock2"));
        Assert.False(Game.Shown("Level3"));
        Assert.True(Game.Shown("lock3"));
        Assert.Equal("stars1", Game.Sprite("stars1"));
        Assert.Equal("stars3", Game.Sprite("stars2"));
        Assert.Equal("stars0", Game.Sprite("stars3"));
        // A locked level has no clickable button, so Do returns its no-button message.
        Assert.StartsWith("no button", Game.Do("click Level3"));

        int[] ships = { 5, 10, 15, 20, 18, 18, 18, 18, 20, 25, 30, 52 };
        for (int level = 1; level <= 12; level++)
        {
            PlayerPrefs.SetString("level" + level + "Unlocked", "true");
            // Loading the list directly skips the main menu; the counters are set to other values
            // first, so the level button must itself reset ShipsDestroyed to 0 and timer to
            // "true".
            SceneManager.LoadScene("LevelSelect");
            PlayerPrefs.SetInt("ShipsDestroyed", 3);
            PlayerPrefs.SetString("timer", "false");
            // 0.2 s after the click the counters are already set but the list is still shown; the
            // level scene follows within another 0.1 s.
            Game.Do("wait 0.1", "click Level" + level, "wait 0.2");
            Assert.Equal("LevelSelect", Engine.SceneName);
            Assert.Equal(level, PlayerPrefs.GetInt("CurrentLevel"));
            Assert.Equal(ships[level - 1], PlayerPrefs.GetInt("level" + level + "Ships"));
            Assert.Equal(0, PlayerPrefs.GetInt("ShipsDestroyed"));
            Assert.Equal("true", PlayerPrefs.GetString("timer"));
            Game.Do("wait 0.1");
            Assert.Equal("Scene" + level, Engine.SceneName);
        }

        // Back in the list once more to check that its back button reaches the main menu within
        // 0.5 s.
        SceneManager.LoadScene("LevelSelect");
        Game.Do("wait 0.1", "click BackMainMenu", "wait 0.5");
        Assert.Equal("Main_Menu", Engine.SceneName);
    }
}
