// The host program: it does the engine player's part. It builds the scenes the scripts name, runs
// the frame loop and feeds the player's touches, keys and button presses, one command a line.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Host
{
    /// <summary>Starts a fresh engine at the first scene, with its prefs in the given folder.</summary>
    public static void Boot(string prefsFolder, bool android = false)
    {
        // Reset clears the registered scenes along with everything else, so Register has to follow
        // it. Start comes last because it builds the boot scene at once and wakes its behaviours.
        Engine.Reset(prefsFolder);
        Scenes.Register();
        // The platform is switched before the first scene is built, so every Awake and Start
        // already sees an Android player rather than the editor.
        if (android) { Application.isEditor = false; Application.platform = RuntimePlatform.Android; }
        Engine.Start("boot");
    }

    /// <summary>
    /// Only objects active in the hierarchy count, and when names repeat, the first live match in
    /// scene order wins.
    /// </summary>
    public static GameObject Find(string name) => Engine.Objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

    static void Say(string line) => Engine.Write(line);
    /// <summary>
    /// The invariant culture keeps "0.5" a half on any machine locale. Text that is not a number
    /// throws FormatException, which Execute reports as a bad command.
    /// </summary>
    static float F(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    public static void Execute(string line)
    {
        // Empty words are dropped, so "tap  10 20" reads like "tap 10 20". A blank line, or one
        // whose first word starts with #, is skipped as a comment.
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0 || w[0].StartsWith("#")) return;
        try
        {
            switch (w[0])
            {
                // A tap spans three frames: "tap 100 200" puts the pointer at (100, 200) and
                // steps, presses and steps, then releases and steps once more.
                case "tap": Press(F(w[1]), F(w[2])); Input.SetMouseButton(false); Engine.Step(); break;
                // The button stays down, so later move commands and a release make a drag.
                case "press": Press(F(w[1]), F(w[2])); break;
                // The move is relative: after "press 100 100", "move 20 -10" leaves the pointer at
                // (120, 90) with the button state unchanged.
                case "move": Input.mousePosition += new Vector3(F(w[1]), F(w[2]), 0); Engine.Step(); break;
                case "release": Input.SetMouseButton(false); Engine.Step(); break;
                // Key names match KeyCode members case-insensitively, so "key escape" gives
                // Escape. An unknown name throws ArgumentException and is reported as a bad
                // command.
                case "key": Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), w[1], true)); Engine.Step(); break;
                // The optional fourth word is the single argument, and since words split on
                // spaces, that argument can't contain one.
                case "click": Click(w[1], w[2], w.Length > 3 ? w[3] : null); Engine.Step(); break;
                // Drag steps its own twelve frames, so no extra Step follows it here.
                case "drag": Drag(w[1], F(w[2]), F(w[3])); break;
                // Everything after the command word goes to GUILayout.Press with its inner spaces
                // kept, so a button label may hold several words.
                case "gui": GUILayout.Press(line.Substring(3).Trim()); Engine.Step(); break;
                // The wait runs whole frames of Engine.FrameTime: "wait 1" is 50 frames, and "wait
                // 0.05" rounds up to 3.
                case "wait": Engine.Run(F(w[1])); break;
                // Pause and resume reach every awake, enabled behaviour on active objects as
                // OnApplicationPause(bool), and then one frame runs.
                case "pause": Engine.Broadcast("OnApplicationPause", true); Engine.Step(); break;
                case "resume": Engine.Broadcast("OnApplicationPause", false); Engine.Step(); break;
                case "show": Show(); break;
                case "prefs": foreach (string l in PlayerPrefs.Lines) Say(l); break;
                default: Say("Unknown command: " + line); break;
            }
        }
        catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException)
        {
            // Missing words, numbers that won't parse and unknown key names end here. Any other
            // exception leaves Execute.
            Say("Bad command: " + line);
        }
    }

    // The pointer rests on the spot for a frame, then the button goes down.
    static void Press(float x, float y)
    {
        Input.mousePosition = new Vector3(x, y, 0);
        Engine.Step();
        Input.SetMouseButton(true);
        Engine.Step();
    }

    /// <summary>A uGUI button or event trigger: calls the method (or sets the field) on the object.
    /// A hidden object only takes the object's own calls, such as SetActive.</summary>
    static void Click(string name, string member, string arg)
    {
        // An active object is preferred. Failing that, any live object of that name, hidden or
        // not, is used, so a closed window can still be opened with SetActive.
        GameObject g = Find(name) ?? Engine.Objects.FirstOrDefault(o => o.name == name);
        if (g == null) { Say($"No object '{name}'"); return; }
        // An active object offers each of its components in order and then the GameObject itself.
        // A hidden object offers only the GameObject.
        object[] targets = g.activeInHierarchy ? g.GetComponents<Component>().Cast<object>().Append(g).ToArray() : new object[] { g };
        foreach (object target in targets)
        {
            // Methods match by name and by parameter count: one parameter when an argument is
            // given, none otherwise. The first such overload wins, and its parameter type decides
            // how the argument is converted.
            MethodInfo m = target.GetType().GetMethods().FirstOrDefault(x => x.Name == member && x.GetParameters().Length == (arg == null ? 0 : 1));
            FieldInfo f = target.GetType().GetField(member);
            try
            {
                // A method beats a field, and a field is set only when there is an argument. A
                // target with neither lets the search move on to the next target.
                if (m != null) m.Invoke(target, arg == null ? null : new[] { Value(arg, m.GetParameters()[0].ParameterType) });
                else if (f != null && arg != null) f.SetValue(target, Value(arg, f.FieldType));
                else continue;
            }
            catch (TargetInvocationException e) { Say($"Exception: {e.InnerException.GetType().Name}: {e.InnerException.Message}"); }
            // The first target that handles the member ends the click, even when its call threw.
            return;
        }
        // This is reached only when no target had a matching method or field.
        Say(g.activeInHierarchy ? $"'{name}' has no {member}" : $"'{name}' is hidden");
    }

    /// <summary>
    /// Strings pass as they are, and other types go through Convert, so "click ExitWindow SetActive
    /// true" hands SetActive the bool true.
    /// </summary>
    static object Value(string s, Type t) => t == typeof(string) ? s : Convert.ChangeType(s, t, CultureInfo.InvariantCulture);

    /// <summary>Pointer down, a drag over ten frames, then up, on the object's handlers.</summary>
    static void Drag(string name, float dx, float dy)
    {
        // Unlike Click, Drag never falls back to a hidden object.
        GameObject g = Find(name);
        if (g == null) { Say($"No active object '{name}'"); return; }
        // One event object serves the whole gesture. Only its delta is ever set, never a position.
        var data = new PointerEventData();
        foreach (IPointerDownHandler h in g.GetComponents<IPointerDownHandler>()) h.OnPointerDown(data);
        Engine.Step();
        for (int i = 0; i < 10; i++)
        {
            // The distance is spread over ten equal steps: "drag Joystick 50 -20" sends ten OnDrag
            // calls with a delta of (5, -2), one frame after each.
            data.delta = new Vector2(dx / 10, dy / 10);
            foreach (IDragHandler h in g.GetComponents<IDragHandler>()) h.OnDrag(data);
            Engine.Step();
        }
        // The end-drag and pointer-up handlers see no movement.
        data.delta = Vector2.zero;
        foreach (IEndDragHandler h in g.GetComponents<IEndDragHandler>()) h.OnEndDrag(data);
        foreach (IPointerUpHandler h in g.GetComponents<IPointerUpHandler>()) h.OnPointerUp(data);
        Engine.Step();
    }

    static void Show()
    {
        Say($"scene {Application.loadedLevelName}, time scale {Time.timeScale}");
        foreach (GameObject g in Engine.Objects.Where(g => g.activeInHierarchy))
        {
            GUITexture tex = g.GetComponent<GUITexture>();
            // The Fade object's texture is left out. Any other texture prints as off, as its
            // pixelInset once that has a width, or otherwise as on.
            if (tex && g.name != "Fade") Say($"  texture {g.name} " + (!tex.enabled ? "off" : tex.pixelInset.width > 0 ? tex.pixelInset.ToString() : "on"));
            // GUIText labels with empty text are skipped, while a uGUI Text is always listed.
            if (g.GetComponent<GUIText>() is GUIText label && label.text != "") Say($"  text {g.name}: {label.text}");
            if (g.GetComponent<Text>() is Text text) Say($"  text {g.name}: {text.text}");
            if (g.GetComponent<Slider>() is Slider slider) Say($"  slider {g.name}: {slider.value}");
            if (g.GetComponent<Toggle>() is Toggle toggle) Say($"  toggle {g.name}: {toggle.isOn}");
            if (g.GetComponent<ZombieAI>() is ZombieAI zombie) Say($"  zombie {g.name} HP {zombie.HP} at {g.transform.position}");
        }
        foreach (string s in GUILayout.Shown) Say("  gui " + s);
        // The player, camera and gun exist only in the level scenes, so these lines print only
        // there.
        if (CharacterMainCotroll.Instance)
        {
            Transform player = CharacterMainCotroll.Instance.transform, cam = GameObject.FindGameObjectWithTag("Cam").transform;
            // Euler angles come back between 0 and 360, so a camera pitched to -60 prints as pitch
            // 300.
            Say($"  player HP {CharacterMainCotroll.Instance.playerHP} at {player.position}, turned {player.rotation.eulerAngles.y:F0}, " +
                $"pitch {cam.localRotation.eulerAngles.x:F0}, field of view {cam.GetComponentInChildren<Camera>().fieldOfView:F0}");
        }
        if (ShootController.Instance)
            Say($"  ammo {ShootController.Instance.currenChargeCount}/{ShootController.Instance.maxCharges}");
    }
}

public static class Program
{
    public static int Main(string[] args)
    {
        // GAME_PREFS, when set, replaces the default prefs folder under the local application data
        // folder.
        string folder = Environment.GetEnvironmentVariable("GAME_PREFS")
            ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "zombie-shooter");
        Host.Boot(folder, args.Contains("--android"));
        string line;
        // The loop ends at the end of input or once something sets Engine.quit.
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            // Each command is echoed with "> " ahead of its output, so a transcript reads as
            // command and response pairs.
            Console.WriteLine("> " + line);
            Host.Execute(line);
        }
        return 0;
    }
}
