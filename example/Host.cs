using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Does the part that Unity plays for the game: builds each level's scene from the scene table,
/// wires the scripts' public fields to the scene's objects, turns a player's commands into clicks,
/// button presses, triggers and time, runs the engine's frames, and after each command tells every
/// change that a player could see or hear or that a later scene reads.
/// </summary>
public class Host
{
    static readonly Dictionary<string, Type[]> scenes = new Dictionary<string, Type[]>
    {
        { "title", new[] { typeof(Title), typeof(StageSaveFlag) } },
        { "stageselect", new[] { typeof(Click_Select) } },
        { "Archive", new[] { typeof(Click_Archive) } },
        { "Hint", new[] { typeof(Click_Hint) } },
        { "OP", new[] { typeof(Click_StageOP) } },
        { "Stage_01", new[] { typeof(Click_Stage01) } },
        { "Stage_04", new[] { typeof(Click_Stage04) } },
        { "Stage_04a", new[] { typeof(Click_Stage04a) } },
        { "Stage_05", new[] { typeof(Click_Stage05) } },
        { "Stage_06a", new[] { typeof(Click_Stage06a) } },
        { "Stage_07", new[] { typeof(Click_Stage07) } },
        { "Stage_08", new[] { typeof(Click_Stage08) } },
        { "Stage_08a", new[] { typeof(Click_Stage08a) } },
        { "Stage_10a", new[] { typeof(Click_Stage10a) } },
        { "ED_01", new[] { typeof(Click_StageED1) } },
        { "ED_02", new[] { typeof(Click_StageED2) } },
        { "ED_03", new[] { typeof(Click_StageED3) } },
        { "ED_04", new[] { typeof(Click_StageED4) } },
        { "ED_05", new[] { typeof(Click_StageED5) } },
        { "SS_01", new[] { typeof(Click_StageSS01) } },
        { "SS_02", new[] { typeof(Click_StageSS02) } },
        { "SS_03i", new[] { typeof(Click_StageSS03i) } },
    };

    // The touch stick of the levels whose player is not Miko; the others use puniCon itself.
    static readonly Dictionary<string, Type> sticks = new Dictionary<string, Type>
    {
        { "Stage_04a", typeof(puniCon_miwa) },
        { "Stage_06a", typeof(puniCon_runaru) },
        { "Stage_08a", typeof(puniCon_bucyo) },
    };

    readonly List<string> output = new List<string>();

    readonly Dictionary<Component, int> ids = new Dictionary<Component, int>();

    // What was last told, by key; the objects it was read from; the bare objects untouched since
    // their scene was built.
    Dictionary<string, string> told = new Dictionary<string, string>();

    List<GameObject> watched = new List<GameObject>();

    readonly HashSet<GameObject> untouched = new HashSet<GameObject>();

    string prefix = "";

    int builds;

    int placed;

    public Host()
    {
        Engine.Reset();
        Engine.levelBuilder = Build;
        // The first SetActive on an untouched object is told either way: how the scene had it is unknown.
        Engine.activeSet = o =>
        {
            if (untouched.Remove(o))
            {
                told[Id(o.transform) + "/active"] = "unknown";
            }
        };
        foreach (FieldInfo flag in typeof(StageSaveFlag).GetFields(BindingFlags.Public | BindingFlags.Static))
        {
            flag.SetValue(null, 0);
        }
        Look();
    }

    public bool quit
    {
        get { return Engine.quit; }
    }

    public string level
    {
        get { return Engine.loadedLevel; }
    }

    /// <summary>
    /// The scene's item holder, the Game_item on aa.
    /// </summary>
    public Game_item items
    {
        get { return Find("aa") ? Find("aa").GetComponent<Game_item>() : null; }
    }

    public GameObject Find(string name)
    {
        return Engine.objects.Find(o => o.name == name);
    }

    public T Get<T>(string name) where T : Component
    {
        return Find(name).GetComponent<T>();
    }

    /// <summary>
    /// Runs one command of a play file and returns what it printed: the command, then each change.
    /// </summary>
    public List<string> Run(string line)
    {
        output.Clear();
        int comment = line.IndexOf('#');
        string text = comment < 0 ? line : line.Substring(0, comment);
        string command = text.Trim();
        if (command.Length == 0)
        {
            return new List<string>();
        }
        output.Add("> " + command);
        string[] words = command.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        string rest = command.Substring(words[0].Length).Trim();
        try
        {
            Do(words, rest, text);
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
        {
            Say("cannot read \"" + command + "\"");
        }
        Flush();
        return new List<string>(output);
    }

    void Do(string[] words, string rest, string text)
    {
        switch (words[0])
        {
            case "scene":
                Engine.LoadLevel(rest);
                Step();
                break;
            case "add":
                Add(rest);
                break;
            case "click":
                Click(rest);
                break;
            case "press":
                Press(rest);
                break;
            case "type":
                // The text after "type INPUT " as written, up to a comment.
                string typed = text.TrimStart().Substring(words[0].Length).TrimStart().Substring(words[1].Length);
                Write(words[1], typed.Length > 0 ? typed.Substring(1) : typed);
                break;
            case "enter":
            case "stay":
            case "exit":
                Trigger(words[0], words[1], words.Length > 2 ? words[2] : null);
                break;
            case "set":
                Set(words[1], int.Parse(words[2], CultureInfo.InvariantCulture), bool.Parse(words[3]));
                break;
            case "flag":
                Field(typeof(StageSaveFlag), words[1]).SetValue(null, int.Parse(words[2], CultureInfo.InvariantCulture));
                break;
            case "move":
                SceneObject(words[1]).transform.position = new Vector3(Number(words[2]), Number(words[3]), Number(words[4]));
                break;
            case "touches":
                Engine.touchCount = int.Parse(words[1], CultureInfo.InvariantCulture);
                break;
            case "key":
                Engine.keys.Add((KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
                Step();
                break;
            case "platform":
                Engine.platform = (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), words[1]);
                break;
            case "wait":
                Wait(Number(words[1]));
                break;
            default:
                Say("no such command: " + words[0]);
                break;
        }
    }

    void Add(string name)
    {
        Type script = typeof(Game_item).Assembly.GetType(name);
        if (script == null || !typeof(MonoBehaviour).IsAssignableFrom(script))
        {
            Say("no script named " + name);
            return;
        }
        Wire((MonoBehaviour)new GameObject(name).AddComponent(script));
        Look();
        Step();
    }

    /// <summary>
    /// One left click: over the room object of that name, or over empty space.
    /// </summary>
    void Click(string name)
    {
        Vector3 at = new Vector3();
        if (name.Length > 0)
        {
            GameObject room = Room(name);
            Vector3 spot = room.transform.position + room.GetComponent<Collider>().center;
            Vector3 eye = Camera.main ? Camera.main.transform.position : new Vector3();
            at = new Vector3(spot.x - eye.x, spot.y - eye.y, 0);
        }
        Engine.mousePosition = at;
        Engine.mouseDown = true;
        Step();
    }

    /// <summary>
    /// A UI button: NGUI sends the message to the scene's script that has the method.
    /// </summary>
    void Press(string what)
    {
        int dot = what.IndexOf('.');
        string script = dot < 0 ? null : what.Substring(0, dot);
        string method = what.Substring(dot + 1);
        MonoBehaviour target = Scripts().Find(s => (script == null || s.GetType().Name == script) && Engine.Handles(s, method));
        if (target == null)
        {
            Say("nothing in this scene answers " + what);
            return;
        }
        Engine.Send(target, method);
        Step();
    }

    void Write(string input, string text)
    {
        GameObject field = Find(input);
        if (!field || !field.GetComponent<UIInput>())
        {
            Say("no input named " + input);
            return;
        }
        field.GetComponent<UIInput>().value = text;
    }

    /// <summary>
    /// The object enters, stays in or leaves the trigger of the scene's scripts (or of one).
    /// </summary>
    void Trigger(string kind, string name, string script)
    {
        string message = kind == "enter" ? "OnTriggerEnter" : kind == "stay" ? "OnTriggerStay" : "OnTriggerExit";
        List<MonoBehaviour> targets = Scripts().FindAll(s => s.gameObject.activeSelf && s.enabled
            && (script == null || s.GetType().Name == script) && Engine.Handles(s, message));
        if (targets.Count == 0)
        {
            Say("no trigger here takes " + name);
            return;
        }
        Collider other = Room(name).GetComponent<Collider>();
        foreach (MonoBehaviour target in targets)
        {
            Engine.Send(target, message, other);
        }
        Step();
    }

    void Set(string array, int index, bool value)
    {
        if (items == null)
        {
            Say("this scene has no Game_item");
            return;
        }
        ((bool[])Field(typeof(Game_item), array).GetValue(items))[index] = value;
    }

    void Wait(float seconds)
    {
        int frames = (int)Math.Round(seconds / Engine.frameTime);
        int before = builds;
        for (int i = 1; i <= frames; i++)
        {
            prefix = "+" + (i * Engine.frameTime).ToString("0.00", CultureInfo.InvariantCulture) + "s ";
            before = builds;
            Engine.Frame();
            Flush();
        }
        prefix = "";
        if (builds != before)
        {
            Step();
        }
    }

    /// <summary>
    /// One frame; when it loaded a level, the frames that start the new scene too.
    /// </summary>
    void Step()
    {
        int before = builds;
        Engine.Frame();
        Engine.mouseDown = false;
        Engine.keys.Clear();
        Flush();
        for (int i = 0; i < 5 && builds != before; i++)
        {
            before = builds;
            Engine.Frame();
            Flush();
        }
    }

    /// <summary>
    /// The scene of a level: Unity's main camera, then each script of the level on its own object,
    /// wired to the scene's objects.
    /// </summary>
    void Build(string name)
    {
        Flush();
        builds++;
        placed = 0;
        untouched.Clear();
        Type[] scripts;
        Say("level " + name + " loaded" + (scenes.TryGetValue(name, out scripts) ? "" : ": no script of this project, an empty scene"));
        new GameObject("Main Camera").AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);
        foreach (Type script in scripts ?? new Type[0])
        {
            Wire((MonoBehaviour)new GameObject(script.Name).AddComponent(script));
        }
        Look();
    }

    /// <summary>
    /// Each public field that the script leaves null gets the scene object named like the field,
    /// with the component the field wants (a BGMBOX's AudioSource is on its own object); an
    /// AudioClip array gets ten blank clips and a Texture a blank texture named like the field.
    /// Game_item fields are left to the scripts' Start.
    /// </summary>
    void Wire(MonoBehaviour script)
    {
        foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            Type kind = field.FieldType;
            if (kind == typeof(AudioClip[]))
            {
                AudioClip[] clips = new AudioClip[10];
                for (int i = 0; i < clips.Length; i++)
                {
                    clips[i] = new AudioClip { name = field.Name + "[" + i + "]" };
                }
                field.SetValue(script, clips);
            }
            else if (kind.IsValueType || kind == typeof(Game_item) || field.GetValue(script) != null)
            {
                continue;
            }
            else if (kind == typeof(Texture))
            {
                field.SetValue(script, new Texture { name = field.Name });
            }
            else if (kind == typeof(GameObject))
            {
                field.SetValue(script, SceneObject(field.Name));
            }
            else if (script is BGMBOX && kind == typeof(AudioSource))
            {
                field.SetValue(script, script.gameObject.AddComponent<AudioSource>());
            }
            else if (typeof(Component).IsAssignableFrom(kind))
            {
                GameObject holder = SceneObject(field.Name);
                if (!holder.GetComponent(kind))
                {
                    holder.AddComponent(kind);
                    holder.SetActive(true);
                }
                field.SetValue(script, holder.GetComponent(kind));
            }
        }
    }

    /// <summary>
    /// The scene's object of that name, made when it has none. A bare object starts hidden, as a
    /// scene's panels and locked icons do, and so do fadein with its TweenAlpha and clickstop, the
    /// panel that stops room taps while a dialogue is open, with a collider over the whole screen
    /// in front of the room; objEF, the effect that TAP copies, starts shown; aa carries the
    /// Game_item, UIcamera and UIcamera2 the level's touch stick.
    /// </summary>
    GameObject SceneObject(string name)
    {
        GameObject found = Find(name);
        if (found)
        {
            return found;
        }
        GameObject made = new GameObject(name);
        Type stick;
        if (name == "aa")
        {
            made.AddComponent<Game_item>();
        }
        else if (name == "UIcamera" || name == "UIcamera2")
        {
            made.AddComponent(sticks.TryGetValue(Engine.loadedLevel ?? "", out stick) ? stick : typeof(puniCon));
        }
        else if (name != "objEF")
        {
            if (name == "fadein")
            {
                made.AddComponent<TweenAlpha>();
            }
            if (name == "clickstop")
            {
                Collider screen = made.AddComponent<Collider>();
                screen.center = new Vector3(0, 0, -9);
                screen.size = new Vector3(100000, 100000, 0.1f);
            }
            made.SetActive(false);
            untouched.Add(made);
        }
        return made;
    }

    /// <summary>
    /// The room object of that name with its collider, each at its own place on the screen. A room
    /// object is there from the start, so a bare one that nothing has shown or hidden yet shows.
    /// </summary>
    GameObject Room(string name)
    {
        GameObject room = Find(name) ?? new GameObject(name);
        if (!room.GetComponent<Collider>())
        {
            room.AddComponent<Collider>().center = new Vector3(2 * ++placed, 10, 0);
            if (untouched.Remove(room))
            {
                room.SetActive(true);
            }
            Look();
        }
        return room;
    }

    List<MonoBehaviour> Scripts()
    {
        List<MonoBehaviour> scripts = new List<MonoBehaviour>();
        foreach (GameObject o in Engine.objects)
        {
            foreach (MonoBehaviour script in o.GetComponents<MonoBehaviour>())
            {
                if (script.GetType().Assembly == typeof(Game_item).Assembly)
                {
                    scripts.Add(script);
                }
            }
        }
        return scripts;
    }

    /// <summary>
    /// Tells what the engine said, then every value that changed since it was last told.
    /// </summary>
    void Flush()
    {
        foreach (string said in Engine.said)
        {
            Say(said);
        }
        Engine.said.Clear();
        List<GameObject> seen = new List<GameObject>(watched);
        seen.AddRange(Engine.objects.FindAll(o => !watched.Contains(o)));
        foreach (KeyValuePair<string, KeyValuePair<string, string>> now in Read(seen))
        {
            // A part that a known object gained since is told unless it is blank; a new object is
            // not told part by part (the engine says it was made).
            string before;
            string owner = now.Key.Split('/')[0];
            bool changed = told.TryGetValue(now.Key, out before) ? before != now.Value.Value
                : owner != now.Key && told.ContainsKey(owner + "/active") && now.Value.Value != "none";
            if (changed)
            {
                Say(now.Value.Key + now.Value.Value);
            }
        }
        Look();
    }

    /// <summary>
    /// Takes the scene as it is now as what was last told, without telling it.
    /// </summary>
    void Look()
    {
        watched = new List<GameObject>(Engine.objects);
        told = new Dictionary<string, string>();
        foreach (KeyValuePair<string, KeyValuePair<string, string>> now in Read(watched))
        {
            told[now.Key] = now.Value.Value;
        }
    }

    // Everything a player could see or hear or a later scene read: key, then what to say and value.
    IEnumerable<KeyValuePair<string, KeyValuePair<string, string>>> Read(List<GameObject> objects)
    {
        foreach (GameObject o in objects)
        {
            string id = Id(o.transform) + "/";
            yield return Entry(id + "active", o.name + " ", o.activeSelf ? "shown" : "hidden");
            yield return Entry(id + "position", o.name + " position ", o.transform.position.ToString());
            yield return Entry(id + "rotation", o.name + " rotation ", o.transform.rotation.ToString());
            foreach (Component part in o.GetComponents<Component>())
            {
                string key = id + Id(part) + ".";
                if (part is UILabel)
                {
                    yield return Entry(key, o.name + " text ", Quote(((UILabel)part).text));
                }
                else if (part is UISprite)
                {
                    yield return Entry(key, o.name + " sprite ", Quote(((UISprite)part).spriteName));
                }
                else if (part is UIInput)
                {
                    yield return Entry(key, o.name + " input ", Quote(((UIInput)part).value));
                }
                else if (part is UITweener)
                {
                    bool? forward = ((UITweener)part).forward;
                    yield return Entry(key, o.name + " fade ", forward == null ? "none" : forward.Value ? "forward" : "back");
                }
                else if (part is puniCon)
                {
                    yield return Entry(key, o.name + " stick ", ((puniCon)part).enabled ? "on" : "off");
                }
                else if (part is Animation)
                {
                    yield return Entry(key, o.name + " animation ", ((Animation)part).playing ?? "none");
                }
                else if (part is Renderer)
                {
                    Texture shown = ((Renderer)part).material.mainTexture;
                    yield return Entry(key, o.name + " texture ", shown ? shown.name : "none");
                }
                else if (part is Rigidbody)
                {
                    yield return Entry(key, o.name + " constraints ", ((Rigidbody)part).constraints.ToString());
                }
                else if (part is AudioSource)
                {
                    yield return Entry(key, o.name + " ", ((AudioSource)part).mute ? "muted" : "not muted");
                }
                else if (part is Game_item)
                {
                    foreach (string array in new[] { "item", "equipitem", "gameflag" })
                    {
                        bool[] values = (bool[])typeof(Game_item).GetField(array).GetValue(part);
                        for (int i = 0; i < values.Length; i++)
                        {
                            yield return Entry(key + array + i, o.name + " " + array + "[" + i + "] = ", values[i] ? "true" : "false");
                        }
                    }
                }
            }
        }
        foreach (FieldInfo flag in typeof(StageSaveFlag).GetFields(BindingFlags.Public | BindingFlags.Static))
        {
            yield return Entry("StageSaveFlag." + flag.Name, "StageSaveFlag." + flag.Name + " = ", flag.GetValue(null).ToString());
        }
    }

    static KeyValuePair<string, KeyValuePair<string, string>> Entry(string key, string say, string value)
    {
        return new KeyValuePair<string, KeyValuePair<string, string>>(key, new KeyValuePair<string, string>(say, value));
    }

    string Id(Component part)
    {
        int id;
        if (!ids.TryGetValue(part, out id))
        {
            ids[part] = id = ids.Count;
        }
        return id.ToString(CultureInfo.InvariantCulture);
    }

    static FieldInfo Field(Type type, string name)
    {
        FieldInfo field = type.GetField(name);
        if (field == null)
        {
            throw new ArgumentException(type.Name + " has no " + name);
        }
        return field;
    }

    static string Quote(string text)
    {
        return text == null ? "none" : "\"" + text.Replace("\n", "\\n") + "\"";
    }

    static float Number(string text)
    {
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    void Say(string what)
    {
        output.Add("  " + prefix + what);
    }
}
