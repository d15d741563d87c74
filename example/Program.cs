/*
 * Runs the game as a text loop: Main opens a run with PlayerPrefs kept in a file, then answers one
 * command per input line until input ends or Engine.QuitRequested is set, and saves the prefs on
 * the way out. Start resets the engine, registers the scene builders of Scenes and runs one frame,
 * at whose end the engine builds the pending Loading scene. Run picks a command by its first word
 * and its word count. Click calls a method registered in Scenes.Buttons by reflection, Shoot
 * delivers hits to the first active enemy, and Show prints the active objects. Every reply is
 * either empty or ends in a newline.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The engine's part of the game: builds the scenes, runs frames and turns typed commands into
/// button clicks and bullet hits. Start: dotnet run --project example [-- --prefs FILE]
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        int option = Array.IndexOf(args, "--prefs");
        Start(option >= 0 ? args[option + 1] : "playerprefs.txt");
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null) Console.Write(Run(line));
        // Frame saves after every frame, but a click handled after the last frame can still change
        // prefs, so they are written once more here.
        PlayerPrefs.Save();
    }

    /// <summary>A new run from the loading screen, with PlayerPrefs in the file (null: memory only).</summary>
    public static void Start(string prefsFile)
    {
        Engine.Reset(prefsFile);
        Scenes.Register();
        UnityEngine.SceneManagement.SceneManager.LoadScene("Loading");
        // The engine builds a pending scene only at the end of Frame, after that frame's messages,
        // so the new scene's scripts first get Start on the frame after.
        Engine.Frame();
    }

    public static string Run(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return "";
        switch ((words[0], words.Length))
        {
            case ("wait", 2) when double.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out double seconds):
                // With Step 0.02, wait 1 runs Math.Round(1 / 0.02) = 50 frames; a negative time
                // runs none, and a quit during the wait stops it early.
                for (int i = 0; i < Math.Round(seconds / Engine.Step) && !Engine.QuitRequested; i++) Engine.Frame();
                return "";
            case ("click", 2):
                return Click(words[1], null);
            case ("click", 3) when int.TryParse(words[2], out int id):
                return Click(words[1], id);
            case ("shoot", 1):
                return Shoot(1);
            case ("shoot", 2) when int.TryParse(words[1], out int count):
                return Shoot(count);
            case ("show", 1):
                return Show();
            case ("prefs", 1):
                var prefs = new StringBuilder();
                foreach (var pair in PlayerPrefs.All) prefs.AppendLine(pair.Key + " = " + pair.Value);
                return prefs.ToString();
            case ("quit", 1):
                Application.Quit();
                return "";
            default:
                return "unknown command: " + line + " (wait SECONDS, click METHOD [ID], shoot [COUNT], show, prefs, quit)\n";
        }
    }

    static string Click(string method, int? id)
    {
        // Without an id, any button of that method matches, and the first active one in
        // registration order is clicked with its own id.
        var match = Scenes.Buttons.Find(b => b.method == method && (id == null || b.id == id) && b.button.activeInHierarchy);
        if (match.button == null) return "no button for " + method + (id == null ? "" : " " + id) + " in " + Engine.SceneName + "\n";
        try
        {
            match.target.GetType().GetMethod(method).Invoke(match.target, match.id == null ? null : new object[] { match.id });
        }
        catch (TargetInvocationException e)
        {
            Debug.Log(e.InnerException);
        }
        return "clicked " + method + (match.id == null ? "" : " " + match.id) + "\n";
    }

    static string Shoot(int count)
    {
        int missed = 0;
        for (int i = 0; i < count; i++)
        {
            var enemy = Engine.Objects(false).Find(o => o.activeInHierarchy && o.GetComponent<EnemyScript>() != null);
            var bullet = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Bullet", typeof(GameObject)));
            if (enemy != null) Engine.Collide(enemy, bullet.AddComponent<Collider>());
            else missed++;
            // Destroy only queues the clone; the Frame below removes it after its messages, so any
            // scripts the bullet carries still get one FixedUpdate and Update.
            UnityEngine.Object.Destroy(bullet);
            Engine.Frame();
        }
        return missed == 0 ? "" : missed + " of " + count + " bullets found no enemy\n";
    }

    static string Show()
    {
        var text = new StringBuilder("scene " + Engine.SceneName + "\n");
        // Objects kept across scene loads are listed first, each marked (kept).
        foreach (bool kept in new[] { true, false })
        {
            foreach (var o in Engine.Objects(kept))
            {
                if (!o.activeInHierarchy) continue;
                text.Append(kept ? "  (kept) " : "  ").Append(o.name);
                if (o.GetComponent<Text>() is Text label) text.Append(" text \"" + label.text + "\"" + Colour(label.color));
                if (o.GetComponent<Image>() is Image image)
                {
                    text.Append((image.sprite == null ? "" : " sprite " + image.sprite.name) + Colour(image.color));
                    if (image.fillAmount != 1) text.Append(" fill " + image.fillAmount.ToString("0.00", CultureInfo.InvariantCulture));
                }
                if (o.GetComponent<Animator>()?.LastTrigger is string trigger) text.Append(" trigger " + trigger);
                if (o.GetComponent<AudioSource>()?.isPlaying == true) text.Append(" playing");
                if (o.GetComponent<MoveOnPathScript>() != null) text.Append(" at " + o.transform.position);
                text.Append('\n');
            }
        }
        var banner = TimeManager.banner;
        // Destroyed is checked before Shown, so a banner reads shown only while it has not been
        // destroyed.
        return text.Append("banner " + (banner == null ? "none" : banner.Destroyed ? "destroyed" : banner.Shown ? "shown" : "hidden") + "\n").ToString();
    }

    static string Colour(Color colour) =>
        colour.Equals(Color.white) ? "" : colour.Equals(Color.red) ? " red" : colour.Equals(Color.yellow) ? " yellow" : " " + colour;
}
