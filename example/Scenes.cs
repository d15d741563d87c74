/*
 * Builds each scene in code when the engine loads it: Register hands the engine one builder per
 * scene name, each wrapped by Add so that Buttons is emptied and then refilled as the builder
 * wires objects to script methods. Script makes a script's object and points its empty public or
 * SerializeField references at scene objects found or made under the field's name. Set reaches
 * other fields by name through reflection, so objects and arrays reach the scripts as a loaded
 * scene would hold them. Each level adds two square paths and its enemy waves, sized by Waves,
 * with lives taken in turn from Lives.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene of the game in code, as the engine would load it: objects with blank art,
/// the scripts of src/ with the values a scene sets on them, and buttons wired to their methods.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Each clickable object, with the script and public method a click calls and, when set, the id
    /// passed as that method's one argument; emptied on every scene load, so buttons of kept
    /// objects from earlier scenes are dropped.
    /// </summary>
    public static readonly List<(GameObject button, MonoBehaviour target, string method, int? id)> Buttons =
        new List<(GameObject, MonoBehaviour, string, int?)>();

    // Each level's wave sizes: the totals the code counts, every wave larger than the count at which
    // its manager starts the next one.
    static readonly int[][] Waves =
    {
        new[] { 5 }, new[] { 5, 5 }, new[] { 5, 5, 5 }, new[] { 5, 5, 5, 5 }, new[] { 6, 6, 6 }, new[] { 6, 6, 6 },
        new[] { 6, 6, 6 }, new[] { 6, 6, 6 }, new[] { 5, 5, 5, 5 }, new[] { 7, 6, 6, 6 }, new[] { 8, 7, 8, 7 },
        new[] { 7, 6, 7, 6, 7, 6, 7, 6 },
    };

    /// <summary>
    /// Lives go round 1, 2, 3, 5 by enemy number within a level: enemy1 gets 1, enemy4 gets 5, and
    /// enemy5 gets 1 again.
    /// </summary>
    static readonly int[] Lives = { 1, 2, 3, 5 };

    public static void Register()
    {
        Add("Loading", () =>
        {
            Script<LoadingSceneScript>("LoadingScene");
            Find("loadingBar").GetComponent<Image>().fillAmount = 0;
            Find("soundTest").SetActive(false);
        });
        Add("Main_Menu", () =>
        {
            var menu = Script<MenuManager>("backgroundMusic");
            menu.gameObject.AddComponent<AudioSource>();
            Find("backgroundPanel").SetActive(false);
            Clicks(menu, "PlayButton", "SettingsButton", "ShopButton", "InfosGame", "InfosPanelOff", "ExitGame", "ExitGameYes", "ExitGameNo");
        });
        Add("Settings", () =>
        {
            var settings = Script<SettingsManager>("SettingsManager");
            Button(Find("musicButton"), settings, "BackgroundMusicButton");
            Button(Find("effectsButton"), settings, "SoundEffectsButton");
            Clicks(settings, "BackMainMenuButton");
        });
        Add("LevelSelect", LevelSelect);
        Add("GameOptions", GameOptions);
        for (int level = 1; level <= 12; level++)
        {
            // A copy per pass: the lambdas would otherwise share the one loop variable and all
            // build level 13 once the loop ends.
            int number = level;
            Add("Scene" + level, () => Level(number));
        }
    }

    static void LevelSelect()
    {
        var list = Script<LevelManagerScript>("LevelManager");
        var levels = new GameObject[11];
        var locks = new GameObject[11];
        var stars = new GameObject[12];
        // Stars run stars1 to stars12, but buttons and locks start at Level2 and lock2, so slot i
        // - 1 holds level i + 1 (i = 3 gives Level4 and lock4); Level1 is an ordinary click below.
        for (int i = 0; i < 12; i++)
        {
            stars[i] = Make("stars" + (i + 1), true);
            if (i == 0) continue;
            levels[i - 1] = Button(Make("Level" + (i + 1), false), list, "Level" + (i + 1));
            locks[i - 1] = Make("lock" + (i + 1), true);
        }
        Set(list, "levels", levels);
        Set(list, "lockImages", locks);
        Set(list, "StarsImages", stars);
        Clicks(list, "Level1", "BackMainMenu");
    }

    static void GameOptions()
    {
        var shop = Script<GameOptionsManager>("GameOptionsManager");
        foreach (var name in new[] { "backgroundAdGO", "buyPanel", "lockManager", "chosenSpaceShip" }) Find(name).SetActive(false);
        Under(shop.buyPanel, Button(Make("BuySpaceShip", true), shop, "BuySpaceShip"), shop.PriceSS.gameObject);
        Under(shop.backgroundAdGO, Button(Make("PanelBack", true), shop, "PanelBack"));
        Button(shop.videoAdButton, shop, "ShowRewardVideoBasedAd");
        Button(shop.spaceShipButton, shop, "SpaceShipButtonClick");
        Button(shop.crosshairButton, shop, "CrosshairButtonClick");
        Button(shop.laserButton, shop, "LaserButtonClick");
        Button(shop.previousSpaceShipButton, shop, "PreviousSpaceShip");
        Button(shop.nextSpaceShipButton, shop, "NextSpaceShip");
        Button(shop.previousCrosshairButton, shop, "PreviousCrosshair");
        Button(shop.nextCrosshairButton, shop, "NextCrosshair");
        Button(shop.previousLaserButton, shop, "PreviousLaser");
        Button(shop.nextlaserButton, shop, "NextLaser");
        Clicks(shop, "MainMenuBack");

        shop.spaceShipSprites = new GameObject[18];
        shop.spaceShipPrice = new int[18];
        for (int i = 0; i < 18; i++)
        {
            shop.spaceShipSprites[i] = Button(Make("spaceShip" + (i + 1), true), shop, "ChosenSpaceShip", i + 1);
            // Ids 1 to 18 are passed to ChosenSpaceShip; a price of i * 100 makes ship 1 free and
            // ship 18 cost 1700.
            shop.spaceShipPrice[i] = i * 100;
            Under(shop.spaceShipPanel, shop.spaceShipSprites[i]);
        }
        // 35 crosshairs, 12 to a page, 50 apart, so crosshair 35 costs 34 * 50 = 1700; 8 lasers, 4
        // to a page, 250 apart, so up to 1750.
        Items(shop, shop.crosshairPanel, "crosshair", 35, 12, 50, "BuyCrosshair", "ChosenCrosshair");
        Items(shop, shop.laserPanel, "laser", 8, 4, 250, "BuyLaser", "ChosenLaser");
    }

    // One page-browsed list of the shop: each item with its choose button, a selected mark and,
    // from the second on, a lock, a buy button and a price text; the first page is shown.
    static void Items(GameOptionsManager shop, GameObject panel, string kind, int count, int page, int price, string buy, string choose)
    {
        var all = new GameObject[count];
        var prices = new int[count];
        var selected = new GameObject[count];
        // Lock, buy and price arrays are one shorter than the items because the first item has
        // none: the item at index i uses slot i - 1, so crosshair2 sits in slot 0.
        var locks = new GameObject[count - 1];
        var buyButtons = new GameObject[count - 1];
        var priceTexts = new Text[count - 1];
        var texts = new GameObject[count - 1];
        for (int i = 0; i < count; i++)
        {
            int id = i + 1;
            // Only items below the page size start active, which shows the first page; choosing an
            // item passes its 1-based id.
            all[i] = Button(Make(kind + id, i < page), shop, choose, id);
            prices[i] = i * price;
            selected[i] = Make(kind + "Selected" + id, true);
            Under(panel, all[i]);
            Under(all[i], selected[i]);
            if (i == 0) continue;
            locks[i - 1] = Make(kind + "Lock" + id, true);
            buyButtons[i - 1] = Button(Make(kind + "Buy" + id, true), shop, buy, id);
            priceTexts[i - 1] = Make(kind + "Price" + id, true).AddComponent<Text>();
            texts[i - 1] = priceTexts[i - 1].gameObject;
            Under(all[i], locks[i - 1], buyButtons[i - 1], texts[i - 1]);
        }
        if (kind == "crosshair")
        {
            (shop.allCrosshairGameObjects, shop.crosshairPrice, shop.selectedImages) = (all, prices, selected);
            (shop.crosshairLocks, shop.crosshairBuyButton, shop.crosshairPriceText) = (locks, buyButtons, priceTexts);
        }
        else
        {
            (shop.allLaserGameObjects, shop.laserPrice, shop.laserSelectedImages) = (all, prices, selected);
            (shop.laserLocks, shop.laserBuyButton, shop.laserPriceText, shop.laserTextGameObject) = (locks, buyButtons, priceTexts, texts);
        }
    }

    static void Level(int level)
    {
        var time = Script<TimeManager>("TimeManager");
        time.timeMinutesNum = 1;
        time.timeSecondsNum = 30;
        time.timePointsText.text = ":";
        var pause = Script<GameSceneManagement>("GameSceneManagement");
        time.victoryPanel.SetActive(false);
        time.timesUpPanel.SetActive(false);
        // Stars, counters and the next-level button sit under victoryPanel, which was just hidden,
        // so click cannot reach NextLevelButton until the panel is shown.
        Under(time.victoryPanel, time.star1, time.star2, time.star3, time.coinsGained.gameObject, time.spaceShipDestroyed.gameObject,
            time.allCoins.gameObject, Button(time.nextButton, time, "NextLevelButton"));
        foreach (var panel in new[] { time.victoryPanel, time.timesUpPanel })
        {
            foreach (var method in new[] { "RestartGameButton", "LevelsListButton", "MainMenuButton" })
            {
                // Both panels get their own Restart, LevelsList and MainMenu buttons; click takes
                // the first active one, so the button on the shown panel answers.
                Under(panel, Button(Make(method, true), time, method));
            }
        }
        Clicks(pause, "PauseButtonTrue", "PauseButtonFalse", "MainMenu");

        var paths = new EditorPathScript[2];
        for (int p = 0; p < paths.Length; p++)
        {
            paths[p] = Make("path" + (p + 1), true).AddComponent<EditorPathScript>();
            // Path 1 is a square at z = 20 with x from -10 to 10 and y from 0 to 10; path 2
            // doubles that to 20.
            float size = 10 * (p + 1);
            var corners = new[] { new Vector3(-size, 0, 20), new Vector3(size, 0, 20), new Vector3(size, size, 20), new Vector3(-size, size, 20) };
            for (int w = 0; w < corners.Length; w++)
            {
                var waypoint = Make("path" + (p + 1) + "Waypoint" + (w + 1), true);
                waypoint.transform.position = corners[w];
                Under(paths[p].gameObject, waypoint);
            }
        }

        string managerName = level == 2 ? "ShipsManager" : level == 6 ? "Level6ShipManager" : "Level" + level + "ShipsManager";
        // Level 1 gets no manager; every other level looks up the class named above in
        // TimeManager's assembly, for example Level7ShipsManager for level 7.
        var manager = level == 1 ? null : new GameObject(managerName).AddComponent(typeof(TimeManager).Assembly.GetType(managerName));
        int enemy = 0;
        for (int wave = 1; wave <= Waves[level - 1].Length; wave++)
        {
            var ships = new GameObject[Waves[level - 1][wave - 1]];
            for (int i = 0; i < ships.Length; i++)
            {
                // Enemy numbers run on across waves, and only the first wave starts active: on
                // level 2, enemy1 to enemy5 are active and enemy6 to enemy10 start inactive.
                ships[i] = Make("enemy" + (++enemy), wave == 1);
                ships[i].tag = level == 2 && wave == 1 ? "Level2Ships" : "Level" + level + "Ships" + wave;
                ships[i].transform.position = new Vector3(0, 20, 20);
                ships[i].AddComponent<EnemyScript>().lifes = Lives[(enemy - 1) % Lives.Length];
                ships[i].AddComponent<MoveOnPathScript>().pathToFollow = paths;
            }
            // Later waves are handed to the manager field named like their tag, with level 2 using
            // level2Ships; level 1 has a single wave, so its null manager is never reached.
            if (wave > 1) Set(manager, level == 2 ? "level2Ships" : "level" + level + "Ships" + wave, ships);
        }
        // Sends OnDrawGizmos once to every script of every object, active or not, after the level
        // is built.
        Engine.DrawGizmos();
    }

    static void Add(string name, Action build) => Engine.RegisterScene(name, () =>
    {
        Buttons.Clear();
        build();
    });

    /// <summary>
    /// The first scene object with that name, including inactive ones but not kept ones; null when
    /// there is none.
    /// </summary>
    public static GameObject Find(string name) => Engine.Objects(false).Find(o => o.name == name);

    static GameObject Make(string name, bool active)
    {
        var gameObject = new GameObject(name);
        gameObject.AddComponent<Image>();
        if (name.EndsWith("Sound")) gameObject.AddComponent<AudioSource>();
        gameObject.SetActive(active);
        return gameObject;
    }

    static void Under(GameObject parent, params GameObject[] children)
    {
        foreach (var child in children) child.transform.parent = parent.transform;
    }

    static GameObject Button(GameObject button, MonoBehaviour target, string method, int? id = null)
    {
        Buttons.Add((button, target, method, id));
        return button;
    }

    static void Clicks(MonoBehaviour target, params string[] methods)
    {
        foreach (var method in methods) Button(Make(method, true), target, method);
    }

    static void Set(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);

    // The script on a new object, with each of its scene references that is still empty pointed at
    // the scene's object of that name, made when there is none yet.
    static T Script<T>(string name) where T : MonoBehaviour, new()
    {
        var script = new GameObject(name).AddComponent<T>();
        foreach (var field in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
        {
            // && binds before ||, so a field is skipped when it is neither public nor marked
            // SerializeField, or when it already holds a value.
            if (!field.IsPublic && field.GetCustomAttribute<SerializeField>() == null || field.GetValue(script) != null) continue;
            var type = field.FieldType;
            // Sprite fields get a new sprite named after the field, then fall out at the next
            // check, since no object is made for them.
            if (type == typeof(Sprite)) field.SetValue(script, new Sprite { name = field.Name });
            if (type != typeof(GameObject) && type != typeof(Animator) && type != typeof(Text) && type != typeof(Transform)) continue;
            // An existing object with the field's name is reused, so scripts of one scene whose
            // references share a name share the object.
            var found = Find(field.Name) ?? Make(field.Name, true);
            if (found.GetComponent(type) == null && type != typeof(GameObject)) found.AddComponent(type);
            field.SetValue(script, type == typeof(GameObject) ? found : found.GetComponent(type));
        }
        return script;
    }
}
