// The start: plays Unity's part. It holds the build's scenes and builds each from code with the
// game's scripts wired as its scene would have them, runs the stand-in's frames, reads the player's
// input a command a line and prints what the screen shows. Art and sounds are blank placeholders.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using FpsPlayer;
using Gangs;
using Kill;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

public static class Game
{
    /// <summary>
    /// Chosen by Open and read by Level each time a level scene is built, so it applies to every
    /// level built after the call, not to the scene already active.
    /// </summary>
    static bool touch;

    public static void Main(string[] args)
    {
        // Any argument equal to touch picks touch controls; the first view is printed before any
        // command.
        Open(args.Contains("touch"));
        Console.WriteLine(View());
        // One command per line until input ends, when ReadLine gives null; each answer is the new
        // view or the reason the line was skipped.
        for (string line; (line = Console.ReadLine()) != null;) Console.WriteLine(Command(line));
    }

    /// <summary>Gives the build's scenes and opens Splash; touch builds the levels for touch controls.</summary>
    public static void Open(bool touchControls)
    {
        // Stored before the load, because each builder below runs later, at the end of a frame,
        // inside Engine.Build.
        touch = touchControls;
        // The array order is the build order, so Splash is index 0, which LoadScene(0) opens;
        // names passed to LoadScene and LoadSceneAsync are looked up here too.
        SceneManager.build = new (string, Action)[]
        {
            ("Splash", () => { new GameObject("Splash").AddComponent<Splash>(); Buttons(); }),
            ("Menu", Buttons),
            ("Levels_Switching", LevelsSwitching),
            ("Survival Level", () => Level(120)),
            ("Survival Level Alien War", () => Level(120)),
            ("CityWorld Level", () => Level(40)),
            ("Stats", Stats),
        };
        // LoadScene only records the index; the Frame call ends in SceneManager.Advance, which
        // builds Splash and calls its Awake methods, while Start waits for the next frame.
        SceneManager.LoadScene(0);
        Engine.Frame();
    }

    /// <summary>Carries out one typed command; gives the screen's line, or why the line is skipped.</summary>
    public static string Command(string line)
    {
        // Empty words are dropped, so extra spaces are harmless; a blank line leaves w empty, and
        // w[0] throws IndexOutOfRangeException, which the catch turns into can't read.
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (w[0])
            {
                case "frames":
                    // frames alone runs one frame; frames 0 or a negative count runs none. For
                    // example, frames 60 is one second of game time at timeScale 1.
                    for (int n = w.Length > 1 ? int.Parse(w[1]) : 1; n > 0; n--) Engine.Frame();
                    break;
                // A held key stays in the set until it is released; a name that isn't a KeyCode
                // makes Enum.Parse throw ArgumentException.
                case "hold": Input.keys.Add(Enum.Parse<KeyCode>(w[1])); break;
                case "release": Input.keys.Remove(Enum.Parse<KeyCode>(w[1])); break;
                // Engine.Frame clears this at the end of the next frame, so a click lasts one
                // frame.
                case "click": Input.mouseButtonDown = true; break;
                // The axis name is every word between the first and the last, so axis Mouse X 1
                // sets "Mouse X" to 1; the value stays until it is set again.
                case "axis": Input.axes[string.Join(" ", w[1..^1])] = float.Parse(w[^1]); break;
                // Sets only the virtual Vertical axis, which is kept apart from Input.axes.
                case "stick": CrossPlatformInputManager.SetAxis("Vertical", float.Parse(w[1])); break;
                case "touch":
                    var position = new Vector2(float.Parse(w[1]), float.Parse(w[2]));
                    // Replaces any touches with this one for the next frame only, for example
                    // touch 1000 500 Begin... with phase Began.
                    Input.touches = new[] { new Touch { position = position, phase = Enum.Parse<TouchPhase>(w[3]) } };
                    break;
                case "tap":
                    // Acts as a UI button: among components on active objects, in creation order,
                    // the first MonoBehaviour whose own class declares a public parameterless
                    // instance method of that name has it called at once, without a frame.
                    var flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly;
                    var target = UnityEngine.Object.FindObjectsOfType<MonoBehaviour>()
                        .Select(b => (b, method: b.GetType().GetMethod(w[1], flags, Type.EmptyTypes))).FirstOrDefault(t => t.method != null);
                    if (target.method == null) return "no component of this scene has " + w[1];
                    // DoNotWrapExceptions lets the method's own exception through unwrapped, so
                    // one of the three caught types thrown inside it also reads as can't read.
                    target.method.Invoke(target.b, BindingFlags.DoNotWrapExceptions, null, null, null);
                    break;
                default: return "can't read: " + line;
            }
        }
        catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
        {
            return "can't read: " + line;
        }
        // Only frames advances time; every other command changes input or state and shows the view
        // as it stands.
        return View();
    }

    /// <summary>One line of what the screen shows.</summary>
    public static string View()
    {
        var parts = new List<string> { $"{SceneManager.GetActiveScene().name} t={Time.time:0.00}" };
        // Active objects only, in creation order: each Text shows as its name and quoted text, and
        // each Image as its name and fill.
        parts.AddRange(UnityEngine.Object.FindObjectsOfType<Text>().Select(t => $"{t.gameObject.name} \"{t.text}\""));
        parts.AddRange(UnityEngine.Object.FindObjectsOfType<Image>().Select(i => $"{i.gameObject.name} {i.fillAmount:0.00}"));
        // Panels hidden with SetActive(false) drop out, because the tag search skips inactive
        // objects.
        parts.Add("shown: " + string.Join(", ", GameObject.FindGameObjectsWithTag("Panel").Select(o => o.name)));
        var player = GameObject.FindGameObjectWithTag("Player");
        // Shown only when an active Player-tagged object exists; enemies counts active objects
        // tagged Enemys.
        if (player != null) parts.Add($"player {player.transform.position}, enemies {GameObject.FindGameObjectsWithTag("Enemys").Length}");
        var bools = new[] { "Gun_Walk", "Gun_Shoot", "target" };
        // For each Animator, those of the three bool names that are set to true.
        parts.Add("on: " + string.Join(", ", UnityEngine.Object.FindObjectsOfType<Animator>().SelectMany(a => bools.Where(a.GetBool))));
        // Parts with empty lists, shown: or on:, are left out.
        return string.Join(" | ", parts.Where(p => !p.EndsWith(": ")));
    }

    /// <summary>
    /// Every scene gets this object, so tap can reach the button methods of Scenes_Script.
    /// </summary>
    static void Buttons() => new GameObject("Buttons").AddComponent<Scenes_Script>();

    /// <summary>
    /// The Panel tag is what View lists; the name is what it prints.
    /// </summary>
    static GameObject Panel(string name) => new GameObject(name) { tag = "Panel" };

    /// <summary>
    /// Clips carry only a name, which AudioSource.Play prints.
    /// </summary>
    static AudioClip[] Clips(params string[] names) => names.Select(n => new AudioClip { name = n }).ToArray();

    static void LevelsSwitching()
    {
        // The bar's Image starts full, with fill 1, until its fill is set.
        var loader = new GameObject("Loader").AddComponent<LoadLevel_Bar>();
        loader.progressBar = Panel("ProgressBar");
        loader.progressBar_Image = loader.progressBar.AddComponent<Image>();
        // One level button per unlock threshold, each with its own lock panel named by its kills:
        // Lock 100 and Lock 500.
        foreach (int kills in new[] { 100, 500 })
        {
            var level = new GameObject("Level button").AddComponent<NextLevel>();
            level.TotalKills = kills;
            level.Lock = Panel("Lock " + kills);
        }
        Buttons();
    }

    /// <summary>A level; its spawners stand 10 units beyond the distance that their rule needs.</summary>
    static void Level(float spawnRule)
    {
        var player = new GameObject("Player") { tag = "Player" };
        player.AddComponent<CharacterController>();
        var movement = player.AddComponent<PlayerControllerMovement>();
        // Keyboard and mouse control only when the game was opened without touch.
        movement.WindowsControlsON = !touch;
        movement.gravity = 0.5f;
        player.AddComponent<SmoothMouseLook>();
        player.AddComponent<CameraMoveV2>();
        var health = player.AddComponent<Player_Health>();
        health.HealthBar = new GameObject("HealthBar").AddComponent<Image>();
        health.Contols = Panel("Contols");
        health.Lost = Panel("Lost");
        health.BloodPanel = Panel("BloodPanel");
        // Prefabs stay out of Engine.objects: no frames reach them and tag searches miss them
        // until they are instantiated.
        health.BloodPlayer = GameObject.Prefab("Blood");
        // Child of the player, 1.5 units ahead on its local z; its position is worked out from the
        // player's position and rotation on each read.
        var muzzle = new GameObject("Muzzle") { tag = "GunShootPlace" };
        muzzle.transform.parent = player.transform;
        muzzle.transform.localPosition = new Vector3(0, 0, 1.5f);
        var gun = player.AddComponent<BulletShoot>();
        gun.Bullet = GameObject.Prefab("Bullet", "Bullet").AddComponent<Rigidbody>();
        gun.Bullet_Place = muzzle;
        gun.bullet_speed = 50;
        gun.Audio_Clip_For_Bullet = Clips("AK shot");
        gun.Keyboard_Shoot_On = !touch;
        player.AddComponent<Animator>();
        player.AddComponent<AKGunSoundScript>().AudioClips = Clips("Right step 1", "Left step 1", "Left step 2", "Right step 2");
        var flare = new GameObject("Flare place");
        flare.AddComponent<Move_Towards_Target>();
        flare.AddComponent<Shoot_Blast_Flare>().Bullet_Flare = GameObject.Prefab("Flare");
        var crosshair = new GameObject("Crosshair");
        crosshair.AddComponent<Animator>();
        crosshair.AddComponent<TargetIcon_Animation>();
        // Enemys is the tag View counts; the Rigidbody makes its clones count as bodies for
        // contacts.
        var zombie = GameObject.Prefab("Zombie", "Enemys");
        zombie.AddComponent<Rigidbody>();
        zombie.AddComponent<Zombies_Movement>().speed = 5;
        // Survival levels pass 120, so their spawners stand at (0, 0, 130) and (130, 0, 0);
        // CityWorld passes 40, which gives 50.
        foreach (var place in new[] { new Vector3(0, 0, spawnRule + 10), new Vector3(spawnRule + 10, 0, 0) })
        {
            var spawner = new GameObject("Spawner").AddComponent<EnemyBorn>();
            spawner.transform.position = place;
            spawner.Zombie = zombie;
            spawner.Player = player;
        }
        var hud = new GameObject("HUD");
        // The score Text sits on the HUD object, so View shows it as HUD followed by the quoted
        // score.
        hud.AddComponent<Score_Manager>().Score_ = hud.AddComponent<Text>();
        hud.AddComponent<Highest_Score_>();
        new GameObject("Slow motion").AddComponent<SlowMotionEffect>().SlowMotionPanel = Panel("SlowMotionPanel");
        Buttons();
    }

    static void Stats()
    {
        // Each Text gets its own object, so View names them Total kills and Best kills, in that
        // order.
        var stats = new GameObject("Stats").AddComponent<Total_Score>();
        stats.TotalKillings = new GameObject("Total kills").AddComponent<Text>();
        stats.HighestKillings = new GameObject("Best kills").AddComponent<Text>();
        Buttons();
    }
}
