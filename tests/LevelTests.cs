/*
 * Plays level scenes through typed commands and checks their clocks, counters, coins, stars, enemy
 * paths, waves and end panels through preferences and shown objects. Each test starts a new run
 * with Game.Level, which unlocks a level and enters its scene. It then moves time on with wait and
 * kills ships with shoot or with Engine.Collide. Times add up: each assertion depends on the sum
 * of every wait before it in that test, so changing one wait shifts every later check.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests
{
    /// <summary>
    /// Counts only active objects whose name starts with the prefix, so a sound clone made by a
    /// kill raises the count while an inactive leftover does not.
    /// </summary>
    static int Count(string prefix) => Engine.Objects(false).Count(o => o.name.StartsWith(prefix) && o.activeInHierarchy);

    [Fact]
    public void PlayingALevelShowsIntroCountdownTimeSpentAndCounters()
    {
        // Level 1 needs five ships, as its 0/5 counter shows; Game.Level has already run the scene
        // for 0.3 s, long enough for the banner and the level intro trigger.
        Game.Level(1);
        Assert.True(TimeManager.banner.Shown);
        Assert.Equal("LevelTextShow", Game.Trigger("LevelTextAnimator"));
        Assert.Equal("01", Game.Text("timeMinutesText"));
        Assert.Equal("0/5", Game.Text("shipsNumberText"));
        Game.Do("wait 2");
        Assert.Equal("GoTextShow", Game.Trigger("GoTextAnimator"));
        Assert.True(Game.Shown("backgroundPanel"));
        // The dimming panel stays up through the Go countdown and is gone about four seconds into
        // the level.
        Game.Do("wait 2");
        Assert.False(Game.Shown("backgroundPanel"));

        // After 2 + 2 + 1.2 s of waits the spent clock reads 00:05, so the leftover fraction is
        // not shown; three shots take two ships worth 30 coins together.
        Game.Do("wait 1.2", "shoot 3");
        Assert.Equal("00:05", Game.Text("timeSpentText"));
        Assert.Equal("25", Game.Text("timeSecondsText"));
        Assert.Equal("2/5", Game.Text("shipsNumberText"));
        Assert.Equal("30", Game.Text("coinsNumberText"));

        // The seconds field falls while the spent clock rises: at 01:05 spent it reads 24 with
        // minutes at 00, and fifteen seconds later 09, by which point both the seconds and points
        // texts have turned red.
        Game.Do("wait 60");
        Assert.Equal("01:05", Game.Text("timeSpentText"));
        Assert.Equal("00", Game.Text("timeMinutesText"));
        Assert.Equal("24", Game.Text("timeSecondsText"));
        Assert.Equal(Color.white, Game.Get<Text>("timeSecondsText").color);
        Game.Do("wait 15");
        Assert.Equal("09", Game.Text("timeSecondsText"));
        Assert.Equal(Color.red, Game.Get<Text>("timeSecondsText").color);
        Assert.Equal(Color.red, Game.Get<Text>("timePointsText").color);
    }

    [Theory]
    [InlineData(20, 3)]
    [InlineData(26, 2)]
    [InlineData(50, 1)]
    public void StarsFollowTheTimeSpentAtVictory(int seconds, int stars)
    {
        Game.Level(1);
        // Twelve shots win level 1 and 2.1 s lets the victory panel show its stars; the cut from
        // three to two stars falls between the 20 and 26 s cases and from two to one between 26
        // and 50 s.
        Game.Do("wait " + seconds, "shoot 12", "wait 2.1");
        Assert.Equal(stars, PlayerPrefs.GetInt("level1Stars"));
        Assert.Equal(stars >= 2, Game.Shown("star2"));
        Assert.Equal(stars == 3, Game.Shown("star3"));
        // One star is shown on every win, however slow.
        Assert.True(Game.Shown("star1"));
    }

    [Fact]
    public void ABulletTakesALifeAndADestroyedShipPaysByItsStartingLives()
    {
        Game.Level(1);
        Game.Do("shoot");
        Assert.True(Game.Shown("Canvas2(Clone)"));
        Assert.True(Game.Shown("BluePlasmaExplosionEffect(Clone)"));
        Assert.True(Game.Playing("ExplosionSound(Clone)"));
        Assert.Equal(1, PlayerPrefs.GetInt("ShipsDestroyed"));
        Assert.Equal(10, PlayerPrefs.GetInt("CoinsGained"));

        var enemy = Game.Get<EnemyScript>("enemy2");
        // A collider named Rock must leave enemy2 at two lives, while one named like a bullet
        // clone takes one away, so the name decides whether a hit counts.
        Engine.Collide(enemy.gameObject, new GameObject("Rock").AddComponent<Collider>());
        Assert.Equal(2, enemy.lifes);
        Engine.Collide(enemy.gameObject, new GameObject("Bullet8(Clone)").AddComponent<Collider>());
        Assert.Equal(1, enemy.lifes);
        Game.Do("wait 1");
        // The coin popup is gone within a second of the kill and the explosion within two.
        Assert.Null(Game.Find("Canvas2(Clone)"));
        Assert.True(Game.Shown("BluePlasmaExplosionEffect(Clone)"));
        Game.Do("wait 1");
        Assert.Null(Game.Find("BluePlasmaExplosionEffect(Clone)"));

        // The nine shots destroy three more ships whose popups read 20, 30 and 50, so 10 + 20 + 30
        // + 50 = 110 coins over four ships, the pay matching each ship's starting lives.
        Game.Do("shoot 9");
        Assert.True(Game.Shown("Canvas20(Clone)"));
        Assert.True(Game.Shown("Canvas30(Clone)"));
        Assert.True(Game.Shown("Canvas50(Clone)"));
        Assert.Equal(4, PlayerPrefs.GetInt("ShipsDestroyed"));
        Assert.Equal(110, PlayerPrefs.GetInt("CoinsGained"));

        // With effects off a kill still pays ten coins but adds no active ExplosionSound object.
        PlayerPrefs.SetString("SoundEffects", "false");
        int sounds = Count("ExplosionSound");
        Game.Do("shoot");
        Assert.Equal(sounds, Count("ExplosionSound"));
        Assert.Equal(120, PlayerPrefs.GetInt("CoinsGained"));
    }

    [Fact]
    public void EnemiesFlyFromWaypointToWaypointOfTheirPathAndStartOver()
    {
        Game.Level(1);
        // path1 lists waypoints 1 to 4 in order, which currentWayPointId numbers 0 to 3.
        var path = Game.Get<EditorPathScript>("path1");
        Assert.Equal(Enumerable.Range(1, 4).Select(w => "path1Waypoint" + w), path.pathObj.Select(t => t.gameObject.name));

        var enemy = Game.Get<MoveOnPathScript>("enemy1");
        Assert.InRange(enemy.speed, 3, 6);
        Assert.Equal(enemy.speed + 5, enemy.rotationSpeed);
        var seen = new System.Collections.Generic.List<int> { enemy.currentWayPointId };
        // At most 3000 steps of 0.02 s, one simulated minute, to see six waypoint ids in turn.
        for (int frame = 0; frame < 3000 && seen.Count < 6; frame++)
        {
            var before = enemy.currentWayPointId;
            var position = enemy.transform.position;
            Game.Do("wait 0.02");
            if (enemy.currentWayPointId == before) continue;
            seen.Add(enemy.currentWayPointId);
            // enemy1 may follow either path, so the nearer of the two paths' waypoint at index
            // before is used; the position saved just before the switching step must lie within
            // one unit of it.
            var reached = new[] { Game.Get<EditorPathScript>("path1"), Game.Get<EditorPathScript>("path2") }
                .Select(p => Vector3.Distance(p.pathObj[before].position, position)).Min();
            Assert.True(reached <= 1.0f, "left waypoint " + before + " at " + reached);
        }
        // After the fourth waypoint the id returns to 0, so the path loops back to its start
        // instead of stopping.
        Assert.Equal(new[] { 0, 1, 2, 3, 0, 1 }, seen);

        // Turned towards where it flies: its forward axis points along its last move.
        var from = enemy.transform.position;
        Game.Do("wait 0.5");
        var q = enemy.transform.rotation;
        // Rotating the unit z axis by q gives (2(xz + wy), 2(yz - wx), 1 - 2(x² + y²)), which must
        // match the normalized half-second move within 0.1.
        var forward = new Vector3(2 * (q.x * q.z + q.w * q.y), 2 * (q.y * q.z - q.w * q.x), 1 - 2 * (q.x * q.x + q.y * q.y));
        var move = enemy.transform.position - from;
        Assert.True(Vector3.Distance(forward, move * (1 / move.magnitude)) < 0.1f);
    }

    // Each level's later waves with the count of the wave before at which its manager starts them.
    static readonly int[][] Thresholds =
    {
        new int[0], new[] { 0 }, new[] { 0, 1 }, new[] { 0, 0, 1 }, new[] { 1, 2 }, new[] { 1, 2 },
        new[] { 0, 0 }, new[] { 0, 0 }, new[] { 0, 0, 0 }, new[] { 0, 0, 0 }, new[] { 5, 0, 5 }, new[] { 5, 0, 5, 0, 5, 0, 5 },
    };

    /// <summary>
    /// Per level, the allowed range of enemy speeds; the upper value is exclusive, since the check
    /// subtracts one from it.
    /// </summary>
    static readonly (int min, int max)[] Speeds = { (3, 7), (3, 10), (3, 10), (5, 10), (5, 10), (5, 12), (5, 12), (5, 12), (5, 15), (5, 15), (5, 15), (5, 15) };

    [Fact]
    public void EveryLevelStartsEachWaveAtItsManagersCountAndIsWonToTheNext()
    {
        // Only level 1 is entered from the menu; every later level is reached with the victory
        // panel's next button, so the loop also checks that chain.
        Game.Level(1);
        int[] ships = { 5, 10, 15, 20, 18, 18, 18, 18, 20, 25, 30, 52 };
        for (int level = 1; level <= 12; level++)
        {
            // One frame lets the new scene start and set CurrentLevel before anything is read.
            Game.Do("wait 0.02");
            Assert.Equal(level, PlayerPrefs.GetInt("CurrentLevel"));
            // Tag(k) names the tag of wave k's ships; level 2 tags its first wave Level2Ships,
            // with no number.
            string Tag(int wave) => level == 2 && wave == 1 ? "Level2Ships" : "Level" + level + "Ships" + wave;
            var thresholds = Thresholds[level - 1];
            foreach (var enemy in Engine.Objects(false).Where(o => o.activeInHierarchy && o.GetComponent<MoveOnPathScript>() != null))
            {
                Assert.InRange(enemy.GetComponent<MoveOnPathScript>().speed, Speeds[level - 1].min, Speeds[level - 1].max - 1);
            }
            // started is the newest running wave; wave started + 1 is due once wave started is
            // down to thresholds[started - 1] ships. For level 3, {0, 1}: wave 2 starts when wave
            // 1 is empty and wave 3 when one ship of wave 2 is left.
            int started = 1;
            for (int shot = 0; PlayerPrefs.GetInt("ShipsDestroyed") < ships[level - 1]; shot++)
            {
                Assert.True(shot < 200, "level " + level + " not won");
                // When a wave is due the loop spends one frame instead of a shot, so the manager
                // sees the count at its threshold before another kill changes it.
                bool due = started <= thresholds.Length && GameObject.FindGameObjectsWithTag(Tag(started)).Length == thresholds[started - 1];
                Game.Do(due ? "wait 0.02" : "shoot");
                if (due) started++;
                Assert.True(!due || GameObject.FindGameObjectsWithTag(Tag(started)).Length > 0, "level " + level + " wave " + started + " not started");
                // The wave after the newest one must still have no ships, so none may start early.
                Assert.True(started > thresholds.Length || GameObject.FindGameObjectsWithTag(Tag(started + 1)).Length == 0, "level " + level + " wave " + (started + 1) + " early");
            }
            // Every later wave must have started by the time enough ships are destroyed to win.
            Assert.Equal(thresholds.Length + 1, started);
            Game.Do("wait 2.1");
            Assert.True(Game.Shown("victoryPanel"));
            Assert.Equal(level < 12, Game.Shown("nextButton"));
            Game.Do("click NextLevelButton", "wait 0.02");
        }
        // At level 12 there is no next button, so the last click leaves the scene as it is.
        Assert.Equal("Scene12", Engine.SceneName);
    }

    [Fact]
    public void AWaveStartsWhenTwoShipsOfTheWaveBeforeGoDownInOneStep()
    {
        // Level 11 starts its second wave when the first is down to five ships.
        Game.Level(11);
        // One collider is reused for every hit; its bullet-clone name makes each collision take a
        // life.
        var bullet = new GameObject("Bullet(Clone)").AddComponent<Collider>();
        Game.Do("shoot 3", "wait 0.04");
        // Both ships lose all their lives with no frame between, so the first wave's count passes
        // five within one step; the second wave must still start, with 7 ships, leaving 4 in the
        // first.
        foreach (var enemy in new[] { Game.Get<EnemyScript>("enemy3"), Game.Get<EnemyScript>("enemy4") })
        {
            while (enemy.lifes > 0) Engine.Collide(enemy.gameObject, bullet);
        }
        Game.Do("wait 0.04");
        Assert.Equal(4, GameObject.FindGameObjectsWithTag("Level11Ships1").Length);
        Assert.Equal(7, GameObject.FindGameObjectsWithTag("Level11Ships2").Length);
    }

    [Fact]
    public void WinningPaysCoinsKeepsBestStarsUnlocksTheNextLevelAndItsButtonsGoOn()
    {
        // Winning stops the timer, ends the banner and pays out at once, before the victory panel
        // shows.
        var time = Game.Level(1);
        Game.Do("shoot 12");
        Assert.Equal("false", PlayerPrefs.GetString("timer"));
        Assert.True(TimeManager.banner.Destroyed);
        Assert.False(time.interstitial.IsLoaded());
        // The 750 coins a first start writes, as the loading test checks, plus the 120 gained here
        // give 870.
        Assert.Equal(870, PlayerPrefs.GetInt("totalCoins"));
        Assert.Equal(3, PlayerPrefs.GetInt("level1Stars"));
        Assert.Equal("true", PlayerPrefs.GetString("level2Unlocked"));
        var spent = Game.Text("timeSpentText");
        // The victory panel appears between 1.9 and 2.1 s after the last kill.
        Game.Do("wait 1.9");
        Assert.False(Game.Shown("victoryPanel"));
        Game.Do("wait 0.2");
        Assert.True(Game.Shown("victoryPanel"));
        Assert.Equal("120", Game.Text("coinsGained"));
        Assert.Equal("5/5", Game.Text("spaceShipDestroyed"));
        Assert.Equal("870", Game.Text("allCoins"));
        // The panel's spent time equals the one read at the win, so the clock stopped there.
        Assert.Equal(spent, Game.Text("timeSpentText"));

        // A restart reloads the level within 0.6 s and resets the ship and coin counters and the
        // timer.
        Game.Do("click RestartGameButton", "wait 0.6");
        Assert.Equal("Scene1", Engine.SceneName);
        Assert.Equal(0, PlayerPrefs.GetInt("ShipsDestroyed"));
        Assert.Equal(0, PlayerPrefs.GetInt("CoinsGained"));
        Assert.Equal("true", PlayerPrefs.GetString("timer"));
        // Fifty seconds earns one star: CurrentStars holds this run while level1Stars keeps the
        // best, 3, and coins reach 870 + 120 = 990.
        Game.Do("wait 50", "shoot 12", "wait 2.1");
        Assert.Equal(1, PlayerPrefs.GetInt("CurrentStars"));
        Assert.Equal(3, PlayerPrefs.GetInt("level1Stars"));
        Assert.Equal(990, PlayerPrefs.GetInt("totalCoins"));

        Game.Do("click NextLevelButton", "wait 0.1");
        Assert.Equal("Scene2", Engine.SceneName);
        Assert.Equal(2, PlayerPrefs.GetInt("CurrentLevel"));
        Assert.Equal("0/10", Game.Text("shipsNumberText"));
        // Thirty and then 45 shots win levels 2 and 3, each win unlocking the level after it.
        Game.Do("shoot 30", "wait 2.1", "click LevelsListButton", "wait 0.1");
        Assert.Equal("LevelSelect", Engine.SceneName);
        Assert.True(Game.Shown("Level3"));

        Game.Do("click Level3", "wait 0.3", "shoot 45", "wait 2.1", "click MainMenuButton", "wait 0.1");
        Assert.Equal("Main_Menu", Engine.SceneName);
        Assert.Equal("true", PlayerPrefs.GetString("level4Unlocked"));
    }

    [Fact]
    public void TimesUpShowsItsPanelOnceWithNoStarsAndItsButtonsGoOn()
    {
        var time = Game.Level(1);
        // Counting from the shot, the panel is not up after 89.3 s but is 0.3 s later.
        Game.Do("shoot", "wait 89.3");
        Assert.True(Game.Find("star1").activeSelf);
        Assert.False(Game.Shown("timesUpPanel"));
        Assert.True(TimeManager.banner.Shown);
        Game.Do("wait 0.3");
        Assert.True(Game.Shown("timesUpPanel"));
        Assert.Equal("00", Game.Text("timeSecondsText"));
        Assert.True(Game.Shown("backgroundPanel"));
        // Running out of time hides star1 and stores no stars for this run.
        Assert.False(Game.Find("star1").activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("CurrentStars"));
        Assert.True(Game.Playing("panelSound"));
        Assert.True(TimeManager.banner.Destroyed);
        Assert.False(time.interstitial.IsLoaded());
        // The panel sound is stopped by hand; a second later it must not be playing again and the
        // interstitial must still be unloaded, so the times-up handling runs only once.
        Game.Get<AudioSource>("panelSound").Stop();
        Game.Do("wait 1");
        Assert.False(Game.Playing("panelSound"));
        Assert.False(time.interstitial.IsLoaded());
        // A lost level keeps 0 stars and leaves level 2 locked.
        Assert.Equal(0, PlayerPrefs.GetInt("level1Stars"));
        Assert.Equal("false", PlayerPrefs.GetString("level2Unlocked"));

        Game.Do("click RestartGameButton", "wait 0.6");
        Assert.Equal("Scene1", Engine.SceneName);
        Assert.Equal("0/5", Game.Text("shipsNumberText"));
        Assert.False(Game.Shown("timesUpPanel"));
        // The times-up panel's other buttons: after a full 90 s the level list, then on a second
        // run the main menu.
        Game.Do("wait 90", "click LevelsListButton", "wait 0.1");
        Assert.Equal("LevelSelect", Engine.SceneName);
        Game.Do("click Level1", "wait 90.3", "click MainMenuButton", "wait 0.1");
        Assert.Equal("Main_Menu", Engine.SceneName);
    }

    [Fact]
    public void PauseStopsTheClockAndResumeRestartsIt()
    {
        Game.Level(1);
        // Pausing five seconds in stops the timer, and both clock texts stay frozen through the
        // next three seconds.
        Game.Do("wait 5", "click PauseButtonTrue");
        Assert.Equal("false", PlayerPrefs.GetString("timer"));
        Assert.Equal("PauseMenuTrue", Game.Trigger("pauseMenuAnimator"));
        Assert.True(Game.Shown("backgroundPanel"));
        var spent = Game.Text("timeSpentText");
        var seconds = Game.Text("timeSecondsText");
        Game.Do("wait 3");
        Assert.Equal(spent, Game.Text("timeSpentText"));
        Assert.Equal(seconds, Game.Text("timeSecondsText"));

        // Resuming plays the closing trigger; the dimming panel outlasts the click by between 0.4
        // and 0.6 s, and after that the spent clock moves again.
        Game.Do("click PauseButtonFalse", "wait 0.4");
        Assert.Equal("PauseMenuFalse", Game.Trigger("pauseMenuAnimator"));
        Assert.True(Game.Shown("backgroundPanel"));
        Game.Do("wait 0.2");
        Assert.False(Game.Shown("backgroundPanel"));
        Game.Do("wait 2");
        Assert.NotEqual(spent, Game.Text("timeSpentText"));

        // The pause menu's main-menu button leaves the level within 0.1 s.
        Game.Do("click PauseButtonTrue", "click MainMenu", "wait 0.1");
        Assert.Equal("Main_Menu", Engine.SceneName);
    }
}
