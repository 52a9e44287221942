// A stand-in for the Unity player: it makes the objects of the four scenes, hands the scripts their
// serialized fields, delivers typed clicks and hovers, lets time pass and prints what the screen shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Runs the game's scenes from the console. Start names the application, registers a builder for
/// each scene and loads the menu; Main then reads one command per line and prints the visible
/// object tree after each. The Menu, Game and WinGame builders clear and refill the shared handlers
/// table. Each one creates the scene's objects by name, hands the scripts their [SerializeField]
/// values by reflection and binds command strings to script methods. Command looks the typed line
/// up in that table and checks that the named object can take the event. It then calls
/// SceneManager.Pass, so requested scene changes and due coroutines run before the screen is
/// printed.
/// </summary>
public static class Player
{
    /// <summary>The 29 board slots in the order of CardsControler.GetButtonNameByIndex: rows of 3, 6, 5, 4, 5 and 6.</summary>
    public static readonly string[] slotNames = new[] { 3, 6, 5, 4, 5, 6 }
        .SelectMany((width, row) => Enumerable.Range(0, width).Select(column => "ImgCards_" + column + "_" + row)).ToArray();

    /// <summary>The handlers of the loaded scene, by command: "click NAME", "enter NAME" or "exit NAME".</summary>
    private static readonly Dictionary<string, Action> handlers = new Dictionary<string, Action>();

    public static void Main()
    {
        Start();
        Show();
        string line;
        // The loop ends when a script calls Application.Quit, which sets quitRequested, or when
        // standard input closes and ReadLine returns null; the screen after a quitting command is
        // still printed.
        while (!Application.quitRequested && (line = Console.ReadLine()) != null)
        {
            Command(line);
            Show();
        }
    }

    /// <summary>Names the application from the build file, registers the scenes and loads the menu.</summary>
    public static void Start()
    {
        Assembly assembly = typeof(Player).Assembly;
        Application.productName = assembly.GetCustomAttribute<AssemblyProductAttribute>().Product;
        // Only the part before '+' is kept, so an informational version such as 1.0+abc123 becomes
        // 1.0.
        Application.version = assembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>().InformationalVersion.Split('+')[0];
        // Reset so that Start can run again after a quit, as the tests do each time they set up a
        // menu.
        Application.quitRequested = false;
        SceneManager.Register("Menu", Menu);
        SceneManager.Register("Game", Game);
        SceneManager.Register("WinGame", WinGame);
        SceneManager.Register("GameOver", () => Make<GameOverControler>("GameOverControler"));
        SceneManager.LoadScene("Menu");
        // LoadScene only records the request; Pass(0) builds the menu, runs its Awake and Start
        // and resumes coroutines due now, so the first Show already sees the menu.
        SceneManager.Pass(0);
    }

    /// <summary>Carries out one typed command; the scene loads it asks for happen once it ends.</summary>
    public static void Command(string line)
    {
        string[] words = line.Split(' ');
        // A wait needs exactly two words and a non-negative number in invariant format: "wait 2.5"
        // passes 2.5 seconds, while "wait -1" or "wait 2,5" fall through to the lookup and are
        // reported as unknown.
        if (words.Length == 2 && words[0] == "wait"
            && double.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out double seconds) && seconds >= 0)
        {
            SceneManager.Pass(seconds);
        }
        else if (words.Length == 2 && handlers.TryGetValue(line, out Action handler))
        {
            // As Unity's event system, only an active object with an enabled Image, and for a click an enabled Button, answers.
            GameObject target = GameObject.Find(words[1]);
            // A missing Image or Button counts as enabled, so TextSite, which has only a Text,
            // answers clicks; Find sees only active objects, so an inactive target is silently
            // ignored.
            if (target != null && (target.GetComponent<Image>()?.enabled ?? true)
                && (words[0] != "click" || (target.GetComponent<Button>()?.enabled ?? true)))
            {
                handler();
            }
            // Follows every handled command, so a scene load asked for by the handler happens and
            // zero-delay coroutines resume before the screen is printed.
            SceneManager.Pass(0);
        }
        else
        {
            // Unlike a refused event, an unmatched line passes no time.
            Console.WriteLine("unknown command or no handler: " + line);
        }
    }

    private static void Show()
    {
        Console.WriteLine("== " + SceneManager.GetActiveScene().name + " " + Screen.width + "x" + Screen.height
            + (Screen.fullScreen ? " fullscreen" : " windowed") + " ==");
        foreach (GameObject root in SceneManager.GetActiveScene().GetRootGameObjects())
        {
            Show(root.transform, "");
        }
    }

    private static void Show(Transform transform, string indent)
    {
        // An inactive object hides its whole subtree from the printout.
        if (!transform.gameObject.activeSelf)
        {
            return;
        }
        Image image = transform.GetComponent<Image>();
        Text text = transform.GetComponent<Text>();
        // An Image prints its sprite name, "none" without a sprite or "hidden" when disabled, then
        // " fill 0.167" for a bar at 20/120 and a colour unless white; a Text prints its quoted
        // text; an object with neither prints nothing.
        string shown = image != null
            ? (image.enabled ? image.sprite?.name ?? "none" : "hidden")
                + (image.fillAmount < 1 ? " fill " + image.fillAmount.ToString("0.###", CultureInfo.InvariantCulture) : "") + Colour(image.color)
            : text != null ? "\"" + text.text + "\"" + Colour(text.color) : null;
        if (shown != null)
        {
            Console.WriteLine(indent + transform.gameObject.name + ": " + shown);
            // Children are indented only under an object that printed a line, so the unprinted
            // CardsControler object leaves its ProgressBar at the caller's indent.
            indent += "  ";
        }
        for (int i = 0; i < transform.childCount; i++)
        {
            Show(transform.GetChild(i), indent);
        }
    }

    private static string Colour(Color color)
    {
        // Pure red prints " colour (1, 0, 0)", with at most two decimals per channel.
        return color.Equals(Color.white) ? "" : string.Format(CultureInfo.InvariantCulture, " colour ({0:0.##}, {1:0.##}, {2:0.##})", color.r, color.g, color.b);
    }

    private static void Menu()
    {
        handlers.Clear();
        MenuControler menu = Make<MenuControler>("MenuControler");
        menu.gameObject.AddComponent<ScreenControler>();
        Serialize(menu, "spButton", Sprites("play", "play-hover", "sound-on", "sound-hover", "reset", "reset-hover", "quit", "quit-hover", "sound-off"));
        MakeText("TextApplication", "");
        MakeText("TextVersion", "");
        MakeText("TextHighScore", "");
        MakeText("TextSite", "www.dravotor.example");
        MakeImage("ImgPlay", "play");
        MakeImage("ImgSound", "sound-on");
        MakeImage("ImgReset", "reset");
        MakeImage("ImgQuit", "quit");
        foreach (string name in new[] { "ImgPlay", "ImgSound", "ImgReset", "ImgQuit", "TextSite" })
        {
            // Each of these names needs NAME_Click, NAME_MouseOn and NAME_MouseOff on
            // MenuControler, or Handle throws while the scene loads.
            Handle(menu, name);
        }
    }

    private static void Game()
    {
        handlers.Clear();
        CardsControler cards = Make<CardsControler>("CardsControler");
        // The progress bar, audio source and sound script share the CardsControler object, so
        // GetComponent from any of them finds the others.
        ProgressBarControler progressBar = cards.gameObject.AddComponent<ProgressBarControler>();
        cards.gameObject.AddComponent<AudioSource>();
        cards.gameObject.AddComponent<SoundControler>();
        Image bar = MakeImage("ProgressBar", null, cards.transform);
        Image barColor = MakeImage("ProgressBarColor", null, bar.transform);
        MakeText("ProgressBarText", "", barColor.transform);
        for (int i = 0; i < slotNames.Length; i++)
        {
            // The lambda captures a variable and a for loop has only one, so without this copy
            // every handler would pass 29.
            int index = i;
            MakeImage(slotNames[i], null);
            handlers["click " + slotNames[i]] = () => cards.BtnClick(index);
        }
        MakeImage("ImgDonne", null);
        handlers["click ImgDonne"] = cards.ImgDonneClick;
        // Only BtnPass gets a Button, so disabling that Button is what blocks its clicks in
        // Command.
        MakeImage("BtnPass", "pass").gameObject.AddComponent<Button>();
        handlers["click BtnPass"] = cards.BtnPass;
        MakeImage("ImgQuit", "quit");
        Handle(cards, "ImgQuit");
        MakeText("TextLeft", "Left : 23");
        MakeText("TextHighScore", "0");
        Image selected = MakeImage("ImgSelected", "selected");
        // Deactivated before the load, so Find and Show skip it; the script reaches it through
        // imgSelected.
        selected.gameObject.SetActive(false);
        Serialize(cards, "imgSelected", selected);
        // Card c is named c / 4 + 1 followed by the letter of C, D, H, S at c % 4: c = 0 gives 1C,
        // c = 5 gives 2D, c = 51 gives 13S.
        Serialize(cards, "cards", Sprites(Enumerable.Range(0, 52).Select(c => (c / 4 + 1) + "CDHS".Substring(c % 4, 1)).ToArray()));
        Serialize(cards, "spButton", Sprites("pass-off", "quit", "quit-hover"));
        foreach (string clip in new[] { "Click", "Place", "Pass", "Error" })
        {
            // Clip names are lower-cased, so the place sound prints "sound: place".
            Serialize(cards, "snd" + clip, new AudioClip { name = clip.ToLowerInvariant() });
        }
        Serialize(progressBar, "sndWarning", new AudioClip { name = "warning" });
    }

    private static void WinGame()
    {
        handlers.Clear();
        Make<YouWonGameControler>("YouWonGameControler");
        foreach (string name in new[] { "TextUserPoints", "TextUserTime", "TextHighScore", "TextScore" })
        {
            MakeText(name, "");
        }
    }

    private static T Make<T>(string name, Transform parent = null) where T : Component, new()
    {
        GameObject gameObject = new GameObject(name);
        // The new object first joins the scene's roots; setting parent moves it under the given
        // transform, or back to the end of the roots for null.
        gameObject.transform.parent = parent;
        return gameObject.AddComponent<T>();
    }

    private static Image MakeImage(string name, string sprite, Transform parent = null)
    {
        Image image = Make<Image>(name, parent);
        image.sprite = sprite == null ? null : new Sprite { name = sprite };
        return image;
    }

    private static void MakeText(string name, string text, Transform parent = null)
    {
        Make<Text>(name, parent).text = text;
    }

    private static List<Sprite> Sprites(params string[] names)
    {
        return names.Select(name => new Sprite { name = name }).ToList();
    }

    /// <summary>Hands a [SerializeField] field its value, as Unity's serializer does.</summary>
    private static void Serialize(object script, string field, object value)
    {
        // Single throws unless exactly one non-public instance field of that name is marked
        // [SerializeField], so a renamed, public or unmarked field stops the scene load.
        script.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
            .Single(f => f.Name == field && f.IsDefined(typeof(SerializeField))).SetValue(script, value);
    }

    /// <summary>Clicks, enters and exits of NAME go to the script's NAME_Click, NAME_MouseOn and NAME_MouseOff.</summary>
    private static void Handle(object script, string name)
    {
        // CreateDelegate throws when the script has no matching parameterless method, so each
        // handled name needs all three.
        handlers["click " + name] = (Action)Delegate.CreateDelegate(typeof(Action), script, name + "_Click");
        handlers["enter " + name] = (Action)Delegate.CreateDelegate(typeof(Action), script, name + "_MouseOn");
        handlers["exit " + name] = (Action)Delegate.CreateDelegate(typeof(Action), script, name + "_MouseOff");
    }
}
