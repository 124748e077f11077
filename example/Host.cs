/*
 * The host's part, which the engine does for the game: it builds the scenes in code (Scenes.cs),
 * runs the frames on the stand-in in stubs/, takes typed commands as the mouse and keys, and prints
 * the screen as text. Usage: dotnet run --project example [scene], one command a line.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Host
{
    /// <summary>
    /// Each command is followed by this many frames, half a second of game time at a timeScale of 1
    /// (25 × 0.02).
    /// </summary>
    const int framesPerCommand = 25;
    const float frameTime = 0.02f;

    public static void Main(string[] args)
    {
        Console.OutputEncoding = Encoding.UTF8;
        // The first argument names the scene to start in; without one the game starts at Menu.
        Start(args.Length > 0 ? args[0] : "Menu");
        // Commands are read until a script calls Application.Quit or standard input ends and
        // ReadLine gives null.
        string line;
        while (!Application.quitRequested && (line = Console.ReadLine()) != null) Do(line);
    }

    // Starts the game afresh at a scene, as a new run of the program does.
    public static void Start(string scene)
    {
        // Destroy only queues each object of the last run in Engine.destroying, so GameObject.all
        // is not changed while this loop walks it; the objects go when a following frame flushes
        // its due destroys.
        foreach (var go in GameObject.all) Object.Destroy(go);
        Application.quitRequested = false;
        // A quit request or a changed timeScale left by the last run would otherwise stop the
        // frames or freeze game time.
        Time.timeScale = 1f;
        // Builders are set by name, so registering on every start just overwrites them.
        Scenes.Register();
        SceneManager.LoadScene(scene);
        Frames(framesPerCommand);
    }

    public static void Frames(int count)
    {
        // Stops early once a script requests quit; each frame steps game time by frameTime times
        // Time.timeScale.
        for (int i = 0; i < count && !Application.quitRequested; i++) Engine.Frame(frameTime);
    }

    // One command, its input landing in the first of the frames that follow it.
    public static void Do(string line)
    {
        // Words are split on spaces with empties dropped, so an object name with spaces can only
        // be given to show, which joins the rest back.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        // Frames the command runs itself, taken off the trailing frames, so click, dclick and drag
        // all end 25 frames after they start.
        int ran = 0;
        try
        {
            switch (words[0])
            {
                case "show": Show(string.Join(" ", words.Skip(1))); break;
                // The optional third word picks the text inside a linked label to click, as Click
                // explains.
                case "click": Click(Named(words[1]), words.ElementAtOrDefault(2)); break;
                case "dclick":
                    Click(Named(words[1]), null);
                    Frames(ran = 1);
                    Click(Named(words[1]), null);
                    break;
                case "set": Set(Named(words[1]), string.Join(" ", words.Skip(2))); break;
                // The key name is matched ignoring case, e.g. escape gives KeyCode.Escape;
                // Input.EndFrame clears it after one frame.
                case "key": Input.keyDown = Enum.Parse<KeyCode>(words[1], true); break;
                case "scroll": Input.scrollWheel = Number(words[1]); break;
                // Seconds become frames: wait 1 runs 1 / 0.02 = 50 frames, and the usual 25
                // follow.
                case "wait": Frames((int)(Number(words[1]) / frameTime)); break;
                // Press at the first point in one frame, move to the second in the next, and
                // release in the first trailing frame, since mouseUp is set only after the second
                // frame has run.
                case "drag":
                    Input.mousePosition = new Vector3(Number(words[1]), Number(words[2]), 0f);
                    Input.mouseDown = true;
                    Frames(1);
                    Input.mousePosition = new Vector3(Number(words[3]), Number(words[4]), 0f);
                    Frames(1);
                    Input.mouseUp = true;
                    ran = 2;
                    break;
                default: throw new ArgumentException("unknown command " + words[0]);
            }
        }
        catch (Exception e)
        {
            // A missing word, a bad number, an unknown name or any other failure prints its
            // message and skips the trailing frames.
            Console.WriteLine(e.Message);
            return;
        }
        Frames(framesPerCommand - ran);
    }

    // The first active object of that name, line breaks in names ignored.
    public static GameObject Find(string name) => GameObject.all.Find(go => go.activeInHierarchy && go.name.Replace("\n", "") == name);

    /// <summary>
    /// A missing or inactive object makes the command fail with its name.
    /// </summary>
    static GameObject Named(string name) => Find(name) ?? throw new ArgumentException("no object " + name);

    /// <summary>
    /// Invariant culture, so 0.5 is read the same whatever the system's number format.
    /// </summary>
    static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

    /// <summary>
    /// Picks one reaction by the components present, in this order: a Button's listeners, a
    /// Toggle's flip, a pointer-click handler, or else an OnMouseUp message to every component.
    /// </summary>
    static void Click(GameObject go, string word)
    {
        var toggle = go.GetComponent<Toggle>();
        var handler = go.GetComponent<IPointerClickHandler>();
        if (go.GetComponent<Button>() is Button button) button.onClick.Invoke();
        else if (toggle != null)
        {
            // A locked toggle is left as it is, with no error.
            if (toggle.interactable) toggle.isOn = !toggle.isOn;
        }
        else if (handler != null)
        {
            // The mouse goes onto the word's first character, one character per screen unit.
            int at = word == null ? 0 : go.GetComponent<TMP_Text>().GetParsedText().IndexOf(word);
            if (at < 0) throw new ArgumentException("no word " + word);
            // For the parsed text "See the guide" and the word guide, at is 8 and the mouse goes
            // to x = 8.5, inside a link that covers characters 8 to 12.
            Input.mousePosition = new Vector3(at + 0.5f, 0.5f, 0f);
            handler.OnPointerClick(new PointerEventData { button = PointerEventData.InputButton.Left });
        }
        else go.SendMessage("OnMouseUp");
    }

    /// <summary>
    /// The first of slider, dropdown or input field found takes the value; a dropdown takes an
    /// option index.
    /// </summary>
    static void Set(GameObject go, string value)
    {
        var slider = go.GetComponent<Slider>();
        var dropdown = go.GetComponent<TMP_Dropdown>();
        var input = go.GetComponent<TMP_InputField>();
        if (slider != null) slider.value = Number(value);
        else if (dropdown != null) dropdown.value = int.Parse(value);
        else if (input != null)
        {
            // The text is set first, then onEndEdit is raised with the same string, as finishing
            // an edit would do.
            input.text = value;
            input.onEndEdit.Invoke(value);
        }
        else throw new ArgumentException(go.name + " takes no value");
    }

    static void Show(string name)
    {
        Console.WriteLine("[" + SceneManager.GetActiveScene().name + "]");
        // Without a name, all active root objects; inactive roots such as the prefab holders are
        // not printed.
        var shown = name == "" ? GameObject.all.Where(go => go.transform.parent == null && go.activeSelf).ToList() : new() { Named(name) };
        foreach (var go in shown) Print(go, 0);
    }

    static void Print(GameObject go, int depth)
    {
        var line = new StringBuilder(new string(' ', 2 * depth) + go.name.Replace("\n", ""));
        // Each component adds its state, in the order the components were added.
        foreach (var component in go.GetComponents<Component>()) line.Append(State(component));
        var scale = go.transform.localScale;
        // Scale is printed only when it differs from (1, 1, 1).
        if (scale.x != 1f || scale.y != 1f || scale.z != 1f) line.Append($" scale ({N(scale.x)}, {N(scale.y)}, {N(scale.z)})");
        Console.WriteLine(line);
        // A child that is inactive itself is skipped with everything below it.
        foreach (Transform child in go.transform)
            if (child.gameObject.activeSelf) Print(child.gameObject, depth + 1);
    }

    /// <summary>
    /// The first matching arm decides; an Image or SpriteRenderer without a sprite, and any other
    /// component, add nothing.
    /// </summary>
    static string State(Component component) => component switch
    {
        TMP_Text text => " \"" + text.GetParsedText().Replace("\n", "\\n") + "\"",
        Toggle toggle => (toggle.isOn ? " on" : " off") + (toggle.interactable ? "" : " locked"),
        Slider slider => " value " + N(slider.value),
        TMP_Dropdown dropdown => " value " + dropdown.value,
        TMP_InputField input => " input \"" + input.text + "\"",
        Image image when image.sprite != null => " sprite " + image.sprite.name,
        SpriteRenderer renderer when renderer.sprite != null => " sprite " + renderer.sprite.name,
        AudioSource audio => " volume " + N(audio.volume),
        Camera camera => $" position ({N(camera.transform.position.x)}, {N(camera.transform.position.y)}) size {N(camera.orthographicSize)}",
        Button => " [button]",
        _ => ""
    };

    /// <summary>
    /// Up to two decimals, trailing zeros dropped: 0.5 gives 0.5, 1 gives 1, 0.333 gives 0.33.
    /// </summary>
    static string N(float value) => value.ToString("0.##", CultureInfo.InvariantCulture);
}
