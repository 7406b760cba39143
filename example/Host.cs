// The host: it plays the engine's part for the game on the stand-in in stubs/UnityEngine. It makes
// the one shared LevelData, builds each scene in code from the project's classes, opens Menu and
// runs one frame after each command that it reads.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using RALLEVIO.MakerGame;
using RALLEVIO.MakerGame.Behaviours;
using RALLEVIO.MakerGame.Behaviours.Views;
using RALLEVIO.Platformer.Behaviours;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Host
{
    /// <summary>The one asset that every scene's managers point at.</summary>
    public static LevelData levelData = new LevelData();

    public static void Main()
    {
        Run(Console.In, Console.Out);
    }

    /// <summary>Opens Menu, then runs each command read until the input ends or the game quits.</summary>
    public static void Run(TextReader input, TextWriter output)
    {
        Open("Menu");
        string line;
        while ((line = input.ReadLine()) != null && Command(line, output)) { }
    }

    /// <summary>Loads a scene, as the engine does at the end of a frame.</summary>
    public static void Open(string scene)
    {
        Engine.sceneBuilder = Build;
        SceneManager.LoadScene(scene);
        Engine.Frame();
    }

    /// <summary>Runs one command, then one frame; false once the game quits.</summary>
    public static bool Command(string line, TextWriter output)
    {
        string[] a = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (a.FirstOrDefault())
            {
                case "click": Click(a[1], a.Length > 2 ? Named(a[2]) : null); break;
                case "set": Set(Named(a[1]), string.Join(" ", a.Skip(2))); break;
                case "press": Engine.Press(a[1]); break;
                case "axis": Engine.SetAxis(a[1], Number(a[2])); break;
                case "touch": Touch(Named(a[1]), Named(a[2]), a.Length > 3 ? a[3] : null); break;
                case "move": Move(Named(a[1]), new Vector2(Number(a[2]), Number(a[3]))); break;
                case "show": Show(output); break;
                case "frames":
                    // The last of them runs after the command, as after every other.
                    for (int i = 1; i < int.Parse(a[1]); i++) if (!Engine.Frame()) return false;
                    break;
                case null: break;
                default: throw new ArgumentException("unknown command");
            }
        }
        catch (Exception e)
        {
            // As in the engine, a failed command is logged and the game goes on.
            output.WriteLine(line + ": " + (e.InnerException ?? e).Message);
        }
        return Engine.Frame();
    }

    /// <summary>Puts an object where physics would have taken it, its body at rest there.</summary>
    static void Move(GameObject target, Vector2 position)
    {
        target.transform.position = position;
        if (target.GetComponent<Rigidbody2D>() is Rigidbody2D body) body.velocity = Vector2.zero;
    }

    static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

    static GameObject Named(string name) { return GameObject.Find(name) ?? throw new ArgumentException("no active object " + name); }

    /// <summary>What a UI control is wired to: the method of the scene's component of that type, handed
    /// the named object's component of the parameter's type. A disabled Button's click does nothing.</summary>
    static void Click(string target, GameObject argument)
    {
        string[] parts = target.Split('.');
        Type type = typeof(LevelManager).Assembly.GetTypes().FirstOrDefault(t => t.Name == parts[0]) ?? throw new ArgumentException("no type " + parts[0]);
        Object component = Object.FindObjectOfType(type) ?? throw new ArgumentException("no active " + parts[0]);
        var method = type.GetMethod(parts[1]) ?? throw new ArgumentException("no method " + target);
        if (argument != null && argument.GetComponent<Button>() is Button button && !button.enabled) return;
        method.Invoke(component, method.GetParameters().Select(p => (object)argument?.GetComponentInChildren(p.ParameterType)).ToArray());
    }

    /// <summary>What a user types or picks.</summary>
    static void Set(GameObject target, string value)
    {
        if (target.GetComponent<InputField>() is InputField field) field.text = value;
        else if (target.GetComponent<Dropdown>() is Dropdown dropdown) dropdown.value = int.Parse(value);
        else target.GetComponent<Text>().text = value;
    }

    /// <summary>The two meet as the physics engine would tell them: a trigger, or a collision whose contact
    /// normal, as the first sees it, points up, down, left or right.</summary>
    static void Touch(GameObject first, GameObject second, string side)
    {
        Collider2D firstCollider = first.GetComponent<Collider2D>(), secondCollider = second.GetComponent<Collider2D>();
        if (side == null)
        {
            first.SendMessage("OnTriggerEnter2D", secondCollider);
            second.SendMessage("OnTriggerEnter2D", firstCollider);
            return;
        }
        var normals = new Dictionary<string, Vector2> { { "up", Vector2.up }, { "down", Vector2.down }, { "left", Vector2.left }, { "right", Vector2.right } };
        Vector2 normal = normals.TryGetValue(side, out Vector2 found) ? found : throw new ArgumentException("up, down, left or right");
        first.SendMessage("OnCollisionEnter2D", new Collision2D { collider = secondCollider, contacts = new[] { new ContactPoint2D { normal = normal } } });
        second.SendMessage("OnCollisionEnter2D", new Collision2D { collider = firstCollider, contacts = new[] { new ContactPoint2D { normal = normal * -1 } } });
    }

    static void Show(TextWriter output)
    {
        output.WriteLine("scene " + SceneManager.GetActiveScene().name);
        foreach (GameObject o in Object.FindObjectsOfType<GameObject>())
        {
            Transform t = o.transform;
            var shown = new List<string> { Path(t), "[" + o.tag + "]", string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##})", t.position.x, t.position.y) };
            shown.Add(o.GetComponent<InputField>()?.text ?? o.GetComponent<Text>()?.text ?? o.GetComponent<Dropdown>()?.value.ToString());
            if (o.GetComponent<AudioSource>() is AudioSource audio && audio.isPlaying) shown.Add("playing " + audio.clip?.name);
            shown.AddRange(o.GetComponents<Behaviour>().Where(b => !b.enabled).Select(b => b.GetType().Name + " off"));
            output.WriteLine("  " + string.Join(" ", shown.Where(s => !string.IsNullOrEmpty(s))));
        }
    }

    static string Path(Transform t) { return t.parent == null ? t.name : Path(t.parent) + "/" + t.name; }

    static GameObject Make(string name, GameObject parent = null, string tag = "Untagged")
    {
        var made = new GameObject(name) { tag = tag };
        made.transform.SetParent(parent?.transform);
        return made;
    }

    static T Make<T>(string name, GameObject parent = null) where T : Component, new() { return Make(name, parent).AddComponent<T>(); }

    /// <summary>Builds a scene from the project's classes, as its scene file would hold it.</summary>
    static void Build(string scene)
    {
        switch (scene)
        {
            case "Menu": Make<MainMenuManager>("MainMenu").levelData = levelData; break;
            case "Editor": Editor(Level(true)); break;
            case "Main": Play(Level(false)); break;
            case "Save": case "Load": Slots(); break;
        }
    }

    /// <summary>The part that Editor and Main share; GameContext wakes after what it looks up, and the
    /// views' scripts wake when their view first shows.</summary>
    static GameObject Level(bool editorMode)
    {
        Make("Music", null, "ChannelMusic").AddComponent<AudioSource>();
        Make("Timer", null, "Timer").AddComponent<Timer>();
        GameObject views = Make("Views"), winning = Make("Winning", views), outOfLevel = Make("OutOfLevel", views);

        var manager = Make<LevelManager>("Level");
        manager.levelData = levelData;
        manager.gridManager = manager.gameObject.AddComponent<GridManager>();
        manager.gridManager.levelData = levelData;
        manager.sky = Make("Sky");
        manager.forest = Make("Forest");

        GameObject player = Make("Player", null, "Player");
        player.transform.position = new Vector2(1, 1);
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<Collider2D>();
        player.AddComponent<Animator>();
        player.AddComponent<AudioSource>();
        player.AddComponent<PlayerController2D>();
        player.AddComponent<PlayerControllerPower>();
        player.AddComponent<DetectCollision2D>().targetsTag = new List<string> { "Enemy", "Block", "GiftBox", "Pipe" };
        player.AddComponent<DetectOffLevel>().minimumHeight = -5;

        Make<GameContext>("GameContext").editorMode = editorMode;
        var levelView = winning.AddComponent<LevelView>();
        levelView.levelData = levelData;
        levelView.btnEditor = Make<Button>("Editor", winning);
        levelView.btnNextLevel = Make<Button>("NextLevel", winning);
        levelView.btnReiniciar = Make<Button>("Restart", winning);
        winning.AddComponent<RestartGameView>();
        outOfLevel.AddComponent<RestartGameView>();
        return player;
    }

    static void Editor(GameObject player)
    {
        var sprites = Make<SpritesController>("Sprites");
        sprites.day = Make("Day");
        sprites.afternoon = Make("Afternoon");
        sprites.night = Make("Night");
        sprites.afternoon.SetActive(false);
        sprites.night.SetActive(false);
        sprites.sky = GameObject.Find("Sky");
        sprites.forest = GameObject.Find("Forest");
        sprites.dropdownBackground = Make<Dropdown>("BackgroundDropdown");
        Make<Dropdown>("ColorDropdown");
        sprites.tileSelected = Make("TileSelected").transform;
    }

    static void Play(GameObject player)
    {
        GameObject hud = Make("HUD");
        Make<HudView>("Countdown", hud).countdownTimer = Make<Text>("Time", hud);
        var power = player.GetComponent<PlayerControllerPower>();
        power.img_PowerFireHUD = Make<Image>("FireIcon", hud);
        power.img_PowerImmunityHUD = Make<Image>("ImmunityIcon", hud);
        power.img_PowerFireHUD.enabled = power.img_PowerImmunityHUD.enabled = false;
        power.txt_Coin = Make<Text>("Coins", hud);

        // Prefabs sit under an inactive holder: no message reaches them, their clones are live.
        GameObject prefabs = Make("Prefabs"), fire = Make("Fire", prefabs), cloud = Make("Cloud", prefabs);
        fire.AddComponent<Collider2D>();
        fire.AddComponent<PowerFire>();
        power.go_powerFire = fire;
        cloud.AddComponent<MovimentCloud>();
        prefabs.SetActive(false);

        GameObject finish = Make("Finish", null, "FinishLine");
        finish.transform.position = new Vector2(levelData.m_width, 1);
        finish.AddComponent<Collider2D>();
        finish.AddComponent<DetectWinning>();
        Make<CloudManager>("Clouds").go_glouds = new[] { cloud };
        var background = Make<SpriteRenderer>("Background");
        background.gameObject.AddComponent<MoveOffset>().speed = 5;
        var camera = Make<CameraFollow>("Camera");
        camera.transform.position = new Vector3(0, 0, -10);
        camera.target = player.transform;
        camera.xMax = levelData.m_width;
        camera.yMax = levelData.m_height;
    }

    /// <summary>Save and Load: a panel of slots, the level name's input field, the slot sprite.</summary>
    static void Slots()
    {
        var menu = Make<MenuManager>("Menu");
        menu.levelData = levelData;
        menu.button = new Sprite { name = "Slot" };
        GameObject panel = Make("Panel");
        menu.panel = panel.AddComponent<RectTransform>();
        for (int i = 1; i <= 4; i++)
        {
            var slot = Make<Button>("Slot" + i, panel);
            slot.gameObject.AddComponent<Image>();
            Make<Text>("Label", slot.gameObject);
        }
        menu.inputLevelName = Make<InputField>("LevelName");
        menu.inputLevelName.textComponent = Make<Text>("Text", menu.inputLevelName.gameObject);
        menu.inputLevelName.gameObject.SetActive(false);
    }
}
