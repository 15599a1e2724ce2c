// Does Unity's part for the game's scripts on the stand-in engine: makes each scene's objects and prefabs as the
// editor holds them (art is blank placeholders), runs the frames and feeds the input read from standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;

public static class Game
{
    /// <summary>
    /// Reads commands from standard input until the input ends or a script quits. "print" shows the
    /// state, and "click OBJECT.METHOD [true|false]" calls a method. A line such as "30
    /// Horizontal=-1 Fire" plays that many frames with those inputs held. The first argument names
    /// the starting scene, or MainMenu when there is none.
    /// </summary>
    public static void Main(string[] args)
    {
        // Sets the invariant culture so that the numbers in Print and the float parsing in Play
        // use a dot as the decimal mark on every machine.
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
        Start(args.Length > 0 ? args[0] : "MainMenu");
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            // Splitting drops empty entries, so runs of spaces are harmless and a blank line has
            // no words and is skipped.
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                continue;
            }
            if (words[0] == "print")
            {
                Print();
            }
            else if (words[0] == "click")
            {
                // Because words[0] is "click", the trimmed line starts with those five letters.
                // Cutting them off leaves the call, so "click Menu.Resume" becomes "Menu.Resume".
                Click(line.Trim().Substring(5).Trim());
            }
            else
            {
                // Names of two words, such as Horizontal Left, are joined again.
                List<string> inputs = new List<string>();
                foreach (string word in words.Skip(1))
                {
                    // Any word starting with Left or Right is glued to the word before it. So "30
                    // Horizontal Left Fire" gives the inputs "Horizontal Left" and "Fire", and
                    // "Horizontal Left=0.5" stays one input whose value is split off later in
                    // Play. A first input starting with Left or Right stays on its own, because
                    // nothing comes before it.
                    if (inputs.Count > 0 && (word.StartsWith("Left") || word.StartsWith("Right")))
                    {
                        inputs[inputs.Count - 1] += " " + word;
                    }
                    else
                    {
                        inputs.Add(word);
                    }
                }
                // A first word that is not an integer makes int.Parse throw, and nothing catches
                // that here, so the program ends.
                Play(int.Parse(words[0]), inputs.ToArray());
            }
        }
        // The final line is "quit" when a script called Application.Quit, and otherwise a last
        // Print once the input has run out.
        if (Engine.quit)
        {
            Console.WriteLine("quit");
        }
        else
        {
            Print();
        }
    }

    /// <summary>
    /// The builder must be set before Engine.Play, because Play loads the scene at once through
    /// SceneBuilder and would find it unset otherwise.
    /// </summary>
    public static void Start(string scene)
    {
        Engine.SceneBuilder = Build;
        Engine.Play(scene);
    }

    /// <summary>Plays frames holding the inputs: NAME is a button held with axis 1, NAME=VALUE one with that axis.</summary>
    public static void Play(int frames, params string[] inputs)
    {
        // The held inputs last only for this batch of frames. Engine.Frame copies them into
        // Input.last after each frame, so GetButtonDown is true only on the first frame of a
        // press. If two batches in a row both name "Fire", the second batch sees it already held
        // and gives no new press.
        Input.held.Clear();
        foreach (string input in inputs)
        {
            string[] parts = input.Split('=');
            // "Horizontal=-0.5" stores -0.5 and a bare "Fire" stores 1. If a name appears twice,
            // the later value wins, and anything after a second '=' is ignored.
            Input.held[parts[0]] = parts.Length > 1 ? float.Parse(parts[1], CultureInfo.InvariantCulture) : 1;
        }
        // Stops early when a script quits, so the frames left in the batch are not run.
        for (int i = 0; i < frames && !Engine.quit; i++)
        {
            Engine.Frame();
        }
    }

    /// <summary>What a UI button's On Click does: "OBJECT.METHOD [true|false]".</summary>
    public static void Click(string call)
    {
        object[] args = null;
        // A trailing true or false becomes the only argument. Otherwise args stays null and the
        // method is called with no arguments.
        if (call.EndsWith(" true") || call.EndsWith(" false"))
        {
            args = new object[] { call.EndsWith(" true") };
            call = call.Substring(0, call.LastIndexOf(' '));
        }
        int dot = call.LastIndexOf('.');
        // The object name is everything before the last dot, so names with spaces work. Without a
        // dot, Math.Max makes the name empty and the whole call is the method name. The first
        // object in creation order with that name is used, whether active or not.
        GameObject target = Engine.objects.FirstOrDefault(o => o.name == call.Substring(0, Math.Max(dot, 0)));
        string method = call.Substring(dot + 1);
        // The first component, the Transform included, with a public instance method of that name
        // receives the call. If no component has one, the GameObject itself does, so "Main
        // Menu.SetActive true" calls SetActive(true) on that object.
        object owner = target?.components.FirstOrDefault(c => c.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance) != null);
        MethodInfo found = (owner ?? target)?.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance);
        if (found == null)
        {
            // An unknown object or method prints "no " followed by the call, and nothing is
            // invoked.
            Console.WriteLine("no " + call);
            return;
        }
        // An exception thrown by the method, or a wrong number of arguments, escapes to Main,
        // because nothing here catches it.
        found.Invoke(owner ?? target, args);
    }

    /// <summary>A line an object, then the time scale and the selected object.</summary>
    public static void Print()
    {
        foreach (GameObject obj in Engine.objects)
        {
            Vector3 p = obj.transform.position;
            // Each line starts with the name, the x and y position and the z angle, each with at
            // most three decimals, for example "Spaceship (0, -3.5) 0".
            var parts = new List<string> { $"{obj.name} ({p.x:0.###}, {p.y:0.###}) {obj.transform.rotation.eulerAngles.z:0.###}" };
            if (!obj.activeSelf)
            {
                parts.Add("inactive");
            }
            // A renderer whose sprite is null adds nothing, because the pattern needs a non-null
            // Sprite.
            if (obj.GetComponent<SpriteRenderer>()?.sprite is Sprite sprite)
            {
                parts.Add("sprite " + sprite.name);
            }
            if (obj.GetComponent<MeshRenderer>() is MeshRenderer mesh)
            {
                parts.Add($"offset ({mesh.material.mainTextureOffset.x:0.###}, {mesh.material.mainTextureOffset.y:0.###})");
            }
            if (obj.GetComponent<Animator>() is Animator animator)
            {
                parts.Add($"animator {animator.state ?? "none"} {(animator.enabled ? "running" : "stopped")}");
            }
            // Lists each disabled script by its type name. In the defense scenes this shows
            // "HealthController disabled" on UI Manager until something enables it.
            parts.AddRange(obj.components.OfType<MonoBehaviour>().Where(b => !b.enabled).Select(b => b.GetType().Name + " disabled"));
            Console.WriteLine(string.Join(", ", parts));
        }
        // Shows "none" when there is no current EventSystem or nothing is selected.
        Console.WriteLine($"time scale {Time.timeScale}, selected {EventSystem.current?.currentSelectedGameObject?.name ?? "none"}");
    }

    /// <summary>Makes an object with its components; a prefab stays out of the scene.</summary>
    static GameObject Make(string name, float x, float y, string tag, bool prefab, params Type[] components)
    {
        // A null tag becomes "Untagged". AddComponent may already have sent Awake before Make
        // returns, so any field the callers set afterwards is set after Awake. Prefabs are the
        // exception, because the engine does not wake them.
        GameObject obj = new GameObject(name, prefab) { tag = tag ?? "Untagged" };
        obj.transform.position = new Vector3(x, y, 0);
        foreach (Type type in components)
        {
            obj.AddComponent(type);
        }
        return obj;
    }

    static Sprite Art(string name)
    {
        // The sprite carries only its name, which is what Print shows.
        return new Sprite { name = name };
    }

    /// <summary>Makes the named scene's objects, as the scene holds them.</summary>
    public static void Build(string scene)
    {
        // Runs on every load, including loads that scripts ask for during a frame, so each new
        // scene appears in the output as "scene NAME".
        Console.WriteLine("scene " + scene);
        // Objects are made in a fixed order, and Engine.Pass updates scripts in that list order,
        // so this order is also the order in which their scripts are updated.
        Make("Game Manager", 0, 0, null, false, typeof(GameController));
        Make("Scene Manager", 0, 0, null, false, typeof(SceneController));
        Make("Persistent Manager", 0, 0, null, false, typeof(PersistentManager));
        Make("EventSystem", 0, 0, null, false, typeof(EventSystem));
        MenuController menu = Make("Menu", 0, 0, null, false, typeof(MenuController)).GetComponent<MenuController>();
        menu.mainMenu = Make("Main Menu", 0, 0, null, false);
        menu.optionsClosedButton = Make("Options Button", 0, -1, null, false);
        menu.pauseMenu = Make("Pause Menu", 0, 0, null, false);
        menu.pauseFirstButton = Make("Resume Button", 0, 0, null, false);
        menu.optionsMenu = Make("Options Menu", 0, 0, null, false);
        menu.optionsFirstButton = Make("Back Button", 0, -1, null, false);
        // Only the MainMenu scene shows the main menu, while the pause and options menus start
        // hidden in every scene.
        menu.mainMenu.SetActive(scene == "MainMenu");
        menu.pauseMenu.SetActive(false);
        menu.optionsMenu.SetActive(false);
        Make("Background", 0, 0, null, false, typeof(MeshRenderer), typeof(BackgroundController));
        // Any scene other than MainMenu and Attack gets the defense build, and BuildDefense checks
        // for "Fun" and "SpaceBaby" to change it.
        if (scene == "Attack")
        {
            BuildAttack();
        }
        else if (scene != "MainMenu")
        {
            BuildDefense(scene);
        }
    }

    static void BuildDefense(string scene)
    {
        // One explosion prefab is shared by the bullet, the asteroid and each Josephine prefab.
        GameObject explosion = Make("Explosion", 0, 0, null, true, typeof(ExplosionController));
        GameObject bullet = Make("Bullet", 0, 0, "Bullet", true, typeof(Rigidbody2D), typeof(Collider2D), typeof(BulletController));
        // Engine.Physics uses this size as a box around the bullet's position when testing for
        // overlaps: 0.2 wide and 0.4 high.
        bullet.GetComponent<Collider2D>().size = new Vector2(0.2f, 0.4f);
        bullet.GetComponent<BulletController>().rb = bullet.GetComponent<Rigidbody2D>();
        bullet.GetComponent<BulletController>().explosionBullet = explosion;

        GameObject asteroid = Make("Asteroid", 0, 0, "Enemy", true, typeof(Rigidbody2D), typeof(Collider2D), typeof(SpriteRenderer), typeof(AsteroidController));
        AsteroidController asteroidScript = asteroid.GetComponent<AsteroidController>();
        asteroidScript.rb = asteroid.GetComponent<Rigidbody2D>();
        asteroidScript.explosion = explosion;
        asteroidScript.asteroidOneSprite = asteroid.GetComponent<SpriteRenderer>().sprite = Art("Asteroid One");
        asteroidScript.asteroidTwoSprite = Art("Asteroid Two");

        // The head and body prefabs are made first so that the main Josephine prefab can point to
        // them. Their own head and body references stay null.
        GameObject head = Josephine("Josephine Head", explosion, null, null);
        GameObject body = Josephine("Josephine Body", explosion, null, null);
        LevelController level = Make("Level Manager", 0, 0, null, false, typeof(LevelController)).GetComponent<LevelController>();
        level.asteroid = asteroid;
        level.josephine = Josephine("Josephine", explosion, head, body);

        GameObject ui = Make("UI Manager", 0, 0, null, false, typeof(HUDController), typeof(HealthController));
        // Disabling stops the engine from sending Start and Update. Awake has already run inside
        // AddComponent, because the engine's wake check looks at active state and prefab status
        // but not at enabled.
        ui.GetComponent<HealthController>().enabled = false;
        ui.GetComponent<HealthController>().heartPill = Make("Heart Pill", 0, 0, null, true, typeof(SpriteRenderer));
        ui.GetComponent<HealthController>().heartPill.GetComponent<SpriteRenderer>().sprite = Art("Heart Pill");

        GameObject ship = Make("Spaceship", 0, -3.5f, null, false, typeof(SpriteRenderer), typeof(SpaceshipController), typeof(TurretController));
        ship.GetComponent<SpriteRenderer>().sprite = Art("Spaceship");
        if (scene == "Fun")
        {
            // The Fun scene gets the no-cooldown cannon and every other defense scene gets the
            // normal one. Both get the same three fields, and the ship's own transform serves as
            // the fire point.
            NoCooldownCannonController cannon = ship.AddComponent<NoCooldownCannonController>();
            cannon.player = ship;
            cannon.bullet = bullet;
            cannon.firePoint = ship.transform;
        }
        else
        {
            CannonController cannon = ship.AddComponent<CannonController>();
            cannon.player = ship;
            cannon.bullet = bullet;
            cannon.firePoint = ship.transform;
        }
        Make("Distant Background", 0, 0, null, false, typeof(MeshRenderer), typeof(BackgroundController)).transform.localScale = new Vector3(2, 2, 1);
        Make("Main Camera", 0, 0, null, false, typeof(Camera), typeof(CameraController)).transform.position = new Vector3(0, 0, -10);

        if (scene == "SpaceBaby")
        {
            // In SpaceBaby the hand starts high above at (-3, 10). The wall is a box 14 wide
            // centred at y -4.5, reaching from x -7 to 7.
            GameObject hand = Make("Space Baby Right Hand", -3, 10, "Space Baby Hand", false, typeof(Rigidbody2D), typeof(Collider2D), typeof(SpriteRenderer), typeof(SpaceBabyController));
            hand.GetComponent<SpaceBabyController>().rb = hand.GetComponent<Rigidbody2D>();
            hand.GetComponent<SpriteRenderer>().sprite = Art("Space Baby Right Hand");
            level.spaceBabRigHan = hand;
            Make("Wall", 0, -4.5f, "Wall", false, typeof(Collider2D)).GetComponent<Collider2D>().size = new Vector2(14, 0.2f);
        }
    }

    /// <summary>
    /// Josephine makes an Enemy-tagged prefab whose sprite and josephineType both take the given
    /// name.
    /// </summary>
    static GameObject Josephine(string type, GameObject explosion, GameObject head, GameObject body)
    {
        GameObject prefab = Make(type, 0, 0, "Enemy", true, typeof(Rigidbody2D), typeof(Collider2D), typeof(SpriteRenderer), typeof(JosephineController));
        prefab.GetComponent<SpriteRenderer>().sprite = Art(type);
        JosephineController script = prefab.GetComponent<JosephineController>();
        script.rb = prefab.GetComponent<Rigidbody2D>();
        script.josephineType = type;
        script.explosion = explosion;
        script.josephineHead = head;
        script.josephineBody = body;
        return prefab;
    }

    static void BuildAttack()
    {
        GameObject turret = Make("Spider Turret", 0, -2, null, false, typeof(Rigidbody2D), typeof(SpiTurController));
        SpiLegController legs = Make("Spider Legs", 0, -2, null, false, typeof(SpiLegController)).GetComponent<SpiLegController>();
        legs.spiTur = turret;
        for (int i = 1; i <= 4; i++)
        {
            // Each of the four legs holds a one-second clip named SpiderWalk, which the stub
            // Animator returns from GetCurrentAnimatorClipInfo.
            Make("Leg " + i, 0, -2, null, false, typeof(Animator)).GetComponent<Animator>().clip = new AnimationClip { name = "SpiderWalk", length = 1 };
        }
        GameObject sprite = Make("Turret Sprite", 0, -2, null, false, typeof(SpriteRenderer), typeof(SpriteController));
        SpriteController spriteScript = sprite.GetComponent<SpriteController>();
        spriteScript.player = turret;
        spriteScript.turStraight = Art("Turret Straight");
        spriteScript.turAngle = Art("Turret Angle");
        // The camera sits at z -10, and its script is pointed at the turret.
        GameObject camera = Make("Main Camera", 0, 0, null, false, typeof(Camera), typeof(CameraController));
        camera.transform.position = new Vector3(0, 0, -10);
        camera.GetComponent<CameraController>().turretPlayer = turret;
        GameObject distant = Make("Distant Background", 0, 0, null, false, typeof(MeshRenderer), typeof(DistantBackgroundController));
        distant.transform.localScale = new Vector3(2, 2, 1);
        distant.GetComponent<DistantBackgroundController>().spaceshipPlayer = turret;
    }
}
