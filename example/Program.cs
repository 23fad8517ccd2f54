// Console host: does the Unity engine's part for the game (builds each scene's objects, runs frames, delivers input, contacts and button clicks).
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Com.LuisPedroFonseca.ProCamera2D;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Host state: Kept outlives every scene load, and scene marks which scene BuildScene built last.
/// Start must run once before Run or Status, as Main does.
/// </summary>
public static class Host
{
    public static GameObject Kept;
    // Stands for the scene built last; any scene load destroys it, the same scene's reload too.
    static GameObject scene;

    /// <summary>
    /// Prints a status after Start and after each input line, so the output has one more status
    /// than there are commands; it ends when standard input closes.
    /// </summary>
    public static void Main()
    {
        Start();
        Console.WriteLine(Status());
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Run(line);
            Console.WriteLine(Status());
        }
    }

    /// <summary>
    /// Creates the object kept across scenes, runs a frame, then loads the menu.
    /// </summary>
    public static void Start()
    {
        Kept = new GameObject("GameServices");
        AdmobManager admob = Kept.AddComponent<AdmobManager>();
        admob.banner = Kept.AddComponent<bannerAds>();
        admob.bigAds = Kept.AddComponent<LoadBigAds>();
        Kept.AddComponent<GameServicesManager>();
        Kept.AddComponent<Purchaser>();
        InAppManager inApp = Kept.AddComponent<InAppManager>();
        // Seventeen buttons, children of Kept named by index, one per entry of InAppManager's coin
        // and price tables; they must be set before the frame at the end of Start, when
        // InAppManager.Start hands each its pack.
        inApp.buttons = Enumerable.Range(0, 17).Select(i => Part<ButtonGetCoinInApp>(Kept, "ButtonGetCoinInApp" + i)).ToArray();
        Kept.AddComponent<AllInOne>();
        Kept.AddComponent<FirebaseAnalyticController>();
        SoundControler sound = Kept.AddComponent<SoundControler>();
        // Every public AudioClip field of SoundControler gets a clip named after the field, so
        // each logged sound names its field.
        foreach (FieldInfo field in typeof(SoundControler).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
        {
            field.SetValue(sound, new AudioClip { name = field.Name });
        }
        sound.clipDieEnermies = Enumerable.Range(0, 10).Select(i => new AudioClip { name = "clipDieEnermies" + i }).ToArray();
        sound.adSource = Kept.AddComponent<AudioSource>();
        sound.SoundGas = Kept.AddComponent<AudioSource>();
        // clipGas was filled by the loop above, so this line must come after it.
        sound.SoundGas.clip = sound.clipGas;
        Kept.AddComponent<SoundManager>().adMusic = Kept.AddComponent<AudioSource>();
        // The services get their frame before any scene object exists.
        Engine.RunFrame();
        SceneManager.LoadScene("menu");
        // scene is still null, so this builds the menu's objects and runs its first frame.
        BuildScene();
    }

    /// <summary>
    /// One command: a button (public method) with an optional int, _OnClick i, hold, hit or wait.
    /// </summary>
    public static void Run(string line)
    {
        // Empty entries are dropped, so repeated spaces between words do not matter.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            if (words.Length == 0)
            {
                return;
            }
            else if (words[0] == "hold")
            {
                Hold(words[1], int.Parse(words[2]));
            }
            else if (words[0] == "hit")
            {
                Hit(words[1], words[2]);
            }
            else if (words[0] == "wait")
            {
                // Seconds become whole frames, rounded down: with a FrameStep of 0.5, 'wait 1.2'
                // gives 2.4 and so 2 frames, and any wait below one step runs none. The invariant
                // culture makes '1.2' parse whatever the machine's locale.
                Frames((int)(float.Parse(words[1], CultureInfo.InvariantCulture) / Engine.FrameStep));
            }
            else if (words[0] == "_OnClick")
            {
                // The index picks one of the 17 buttons made in Start; Click could not choose
                // among them, since every button has the same method.
                InAppManager.Instance.buttons[int.Parse(words[1])]._OnClick();
            }
            else
            {
                // Every word after the first must parse as an int, so 'btnSelectMap 3' calls
                // btnSelectMap(3); a non-number ends up in the catch below.
                Click(words[0], words.Skip(1).Select(word => (object)int.Parse(word)).ToArray());
            }
        }
        catch (Exception e)
        {
            // Invoke wraps a button's own exception in TargetInvocationException, so the inner
            // message is printed; parse and index errors have no inner exception and print their
            // own.
            Console.WriteLine("Error: " + (e.InnerException ?? e).Message);
        }
        // Runs after errors too, since a command that failed midway may already have loaded a
        // scene.
        BuildScene();
    }

    /// <summary>
    /// Scene, open panels, label texts and the saved Coin, Score and Scorekill.
    /// </summary>
    public static string Status()
    {
        // The match ignores case, so PanelPause and panelOver both count.
        string panels = string.Join(" ", Object.FindObjectsOfType<Transform>().Select(t => t.gameObject.name).Where(name => name.ToLower().Contains("panel")));
        string labels = string.Join(" ", Object.FindObjectsOfType<Text>().Select(label => label.gameObject.name + "=" + label.text));
        return "[" + SceneManager.GetActiveScene().name + "] panels: " + panels + " | " + labels + " | Coin=" + PlayerPrefs.GetInt("Coin") + " Score=" + PlayerPrefs.GetInt("Score") + " Scorekill=" + PlayerPrefs.GetInt("Scorekill");
    }

    static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            Engine.RunFrame();
        }
    }

    static void Click(string name, object[] args)
    {
        foreach (MonoBehaviour behaviour in Object.FindObjectsOfType<MonoBehaviour>())
        {
            MethodInfo method = behaviour.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.Instance);
            // Only methods declared in the game's assembly (the one with Menucontroler) are
            // callable, so engine and host methods are out of reach. The first matching behaviour
            // found runs and the rest are skipped; a name with overloads makes GetMethod throw
            // AmbiguousMatchException, which Run prints.
            if (method != null && method.DeclaringType.Assembly == typeof(Menucontroler).Assembly && method.GetParameters().Length == args.Length)
            {
                method.Invoke(behaviour, args);
                return;
            }
        }
        Console.WriteLine("Unknown command or button: " + name);
    }

    /// <summary>
    /// Holds an arrow key or an on-screen button (gas, brake) for that many frames, then releases it.
    /// </summary>
    static void Hold(string control, int frames)
    {
        KeyCode key;
        // Any KeyCode name, such as LeftArrow, counts as a key; Enum.TryParse also takes a number
        // as a key code.
        bool isKey = Enum.TryParse(control, out key);
        if (!isKey && control != "gas" && control != "brake")
        {
            Console.WriteLine("Unknown control: " + control);
            return;
        }
        // The control reads as held for exactly the given frames; with 0 it is pressed and
        // released with no frame between.
        Press(isKey, key, control, true);
        Frames(frames);
        Press(isKey, key, control, false);
    }

    static void Press(bool isKey, KeyCode key, string button, bool pressed)
    {
        if (isKey)
        {
            Input.SetKey(key, pressed);
        }
        else
        {
            ETCInput.SetButton(button, pressed);
        }
    }

    /// <summary>
    /// The car, head, first enemy or newest bullet meets the newest collider with the tag (a new one when there is none).
    /// </summary>
    static void Hit(string who, string tag)
    {
        MonoBehaviour found = null;
        if (who == "car")
        {
            // The free-mode car is tried first, then the killer-mode one; the cast lets ?? join
            // the two types.
            found = (MonoBehaviour)Object.FindObjectOfType<PlayerControler>() ?? Object.FindObjectOfType<PlayerControler2>();
        }
        else if (who == "head")
        {
            found = Object.FindObjectOfType<headhuman>();
        }
        else if (who == "enemy")
        {
            found = Object.FindObjectOfType<StickmanEnermies>();
        }
        else if (who == "bullet")
        {
            found = Object.FindObjectsOfType<BulletControler>().LastOrDefault();
        }
        if (found == null)
        {
            Console.WriteLine("No " + who + " here");
            return;
        }
        // The mover's own object is excluded, so 'hit car Player' never pairs the car with itself,
        // since Body tags the car Player.
        Collider2D other = Object.FindObjectsOfType<Collider2D>().LastOrDefault(c => c.tag == tag && c.gameObject != found.gameObject);
        if (other == null)
        {
            // The made object stays, so a later hit with the same tag meets it again rather than
            // making another.
            GameObject thing = new GameObject(tag);
            thing.tag = tag;
            other = thing.AddComponent<Collider2D>();
        }
        // Contact with a disabled collider is not delivered, as Unity sends no trigger for one.
        if (!other.enabled)
        {
            Console.WriteLine("The " + tag + " is no longer there to meet");
            return;
        }
        // SendMessage reaches OnTriggerEnter2D on every script of the object, so on a race head
        // both headhuman and headhuman1 receive it.
        found.gameObject.SendMessage("OnTriggerEnter2D", other);
    }

    /// <summary>
    /// Whenever a scene has loaded, builds its objects as the scene file would and runs a frame;
    /// a level's spawned car then gets its parts, as its prefab would have them, and another frame runs.
    /// </summary>
    static void BuildScene()
    {
        // Loops because a frame run while building may load another scene, which destroys scene;
        // building stops once a scene survives its frame.
        while (scene == null)
        {
            scene = new GameObject(SceneManager.GetActiveScene().name);
            string built = scene.name;
            // A race scene goes through the map branch, differing only by isBonusGame.
            bool race = built.StartsWith("race");
            if (built == "menu")
            {
                Menucontroler menu = new GameObject("Menucontroler").AddComponent<Menucontroler>();
                menu.volume = new Sprite { name = "volume" };
                menu.unvolume = new Sprite { name = "unvolume" };
                menu.buttonVolume = Part<Image>(null, "buttonVolume").gameObject;
                menu.panelQuit = Panel("panelQuit");
                menu.panelGameMode = Panel("panelGameMode");
                menu.PanelCommingSoon = Panel("PanelCommingSoon");
            }
            else if (built == "seleclvehice")
            {
                ShopFreeControler shop = new GameObject("ShopFreeControler").AddComponent<ShopFreeControler>();
                shop.posCar = new GameObject("posCar").transform;
                shop.txtNamePlayer = Part<Text>(null, "txtNamePlayer");
            }
            else if (built == "carshop")
            {
                new GameObject("ShopControler").AddComponent<ShopControler>();
            }
            else if (built == "levelselect")
            {
                new GameObject("LevelSelectControler").AddComponent<LevelSelectControler>();
            }
            else if (built.StartsWith("lv"))
            {
                LevelParts(new GameObject("GameControler").AddComponent<GameControler>());
                // The controller needs this frame to spawn its car into InitCar before FreeCar
                // gives it its parts.
                Engine.RunFrame();
                FreeCar(GameControler.Instance.InitCar);
            }
            else if (built.StartsWith("map") || race)
            {
                GameControlerKiller game = new GameObject("GameControlerKiller").AddComponent<GameControlerKiller>();
                LevelParts(game);
                game.lbCoinsMenu = Part<Text>(null, "lbCoinsMenu");
                game.lbCoinBonus = Part<Text>(null, "lbCoinBonus");
                game.lbKill = Part<Text>(null, "lbKill");
                game.lbHitBody = Part<Text>(null, "lbHitBody");
                game.lbCoinCollect = Part<Text>(null, "lbCoinCollect");
                game.lbCoinX2 = Part<Text>(null, "lbCoinX2");
                game.panelRewardX2Coin = Panel("panelRewardX2Coin");
                game.ButtonX2Coin = new GameObject("ButtonX2Coin");
                game.isBonusGame = race;
                // Three enemies, of which only the third swings.
                for (int i = 0; i < 3; i++)
                {
                    Enemy(i == 2);
                }
                Engine.RunFrame();
                KillerCar(GameControlerKiller.Instance.InitCar, race);
            }
            // If this frame loads a scene, scene is destroyed and the loop builds the new one.
            Engine.RunFrame();
        }
    }

    /// <summary>
    /// The parts that both level controllers name alike.
    /// </summary>
    static void LevelParts(dynamic game)
    {
        // game is dynamic because both controllers name these members alike without sharing a
        // type; a misspelt or missing member fails only at run time.
        game.PanelgameWin = Panel("PanelgameWin");
        game.PanelPause = Panel("PanelPause");
        game.PanelLoading = Panel("PanelLoading");
        game.panelOver = Panel("panelOver");
        game.lbScoreMenu = Part<Text>(null, "lbScoreMenu");
        game.lbScoreWinGame = Part<Text>(null, "lbScoreWinGame");
        Camera camera = Part<Camera>(null, "Main Camera");
        camera.gameObject.AddComponent<ProCamera2D>();
        game.mainCamera = camera;
        game.posPlayer = new GameObject("posPlayer").transform;
    }

    static void Enemy(bool swing)
    {
        StickmanEnermies enemy = new GameObject("StickmanEnermies").AddComponent<StickmanEnermies>();
        enemy.gameObject.AddComponent<Rigidbody2D>();
        enemy.effectBlood = Resources.Load<GameObject>("effectBlood");
        enemy.exploseBlood = Resources.Load<GameObject>("exploseBlood");
        // One bone and one body part, each made as a child of the enemy.
        enemy.boneStickMan = new[] { Part<SpriteRenderer>(enemy.gameObject, "bone").gameObject };
        enemy.stickmanener = new[] { Part<Rigidbody2D>(enemy.gameObject, "body").gameObject };
        enemy.DesBone = new GameObject("DesBone");
        enemy.DesBone.transform.parent = enemy.transform;
        enemy.isSwing = swing;
    }

    static void FreeCar(GameObject car)
    {
        Body(car);
        PlayerControler player = car.AddComponent<PlayerControler>();
        player.backWheel = car.AddComponent<WheelJoint2D>();
        player.frontWneel = car.AddComponent<WheelJoint2D>();
        player.hingPlayer = new[] { car.AddComponent<HingeJoint2D>() };
        Head(car).isFree = true;
        car.AddComponent<finish>();
    }

    static void KillerCar(GameObject car, bool race)
    {
        Body(car);
        PlayerControler2 player = car.AddComponent<PlayerControler2>();
        player.WheelPlayer = new[] { car.AddComponent<WheelJoint2D>(), car.AddComponent<WheelJoint2D>() };
        player.hingPlayer = new[] { car.AddComponent<HingeJoint2D>() };
        player.bloodPlayer = 100;
        player.effectBomb = Resources.Load<GameObject>("effectBomb");
        GunControler gun = car.AddComponent<GunControler>();
        gun.posBullet = car.transform;
        gun.effectFire = Resources.Load<GameObject>("effectFire");
        gun.damage = 20;
        // The loaded Bullet gets tag bullet1, a collider and a BulletControler here, as its prefab
        // would carry them.
        gun.Bullet = Resources.Load<GameObject>("Bullet");
        gun.Bullet.tag = "bullet1";
        gun.Bullet.AddComponent<Collider2D>();
        BulletControler bullet = gun.Bullet.AddComponent<BulletControler>();
        bullet.bulletBox = Resources.Load<GameObject>("bulletBox");
        bullet.effectTnt = Resources.Load<GameObject>("effectTnt");
        headhuman head = Head(car);
        if (race)
        {
            // In a race headhuman1 sits beside headhuman on the same head and shares its parts.
            headhuman1 head1 = head.gameObject.AddComponent<headhuman1>();
            head1.blood = head.blood;
            head1.cicleCheck = head.cicleCheck;
            head1.adPlay = head.adPlay;
        }
    }

    static void Body(GameObject car)
    {
        car.tag = "Player";
        car.AddComponent<Rigidbody2D>();
        car.AddComponent<Collider2D>();
    }

    /// <summary>
    /// The rider's head, a child of the car.
    /// </summary>
    static headhuman Head(GameObject car)
    {
        // Made as a child named head under the car; its blood, collider and sound source are
        // filled in here, and KillerCar copies the same three into headhuman1.
        headhuman head = Part<headhuman>(car, "head");
        head.blood = Resources.Load<GameObject>("blood");
        head.cicleCheck = head.gameObject.AddComponent<CircleCollider2D>();
        head.adPlay = head.gameObject.AddComponent<AudioSource>();
        return head;
    }

    /// <summary>
    /// A panel starts closed.
    /// </summary>
    static GameObject Panel(string name)
    {
        GameObject panel = new GameObject(name);
        panel.SetActive(false);
        return panel;
    }

    /// <summary>
    /// Makes a named object, under parent when one is given and at the top otherwise, and returns
    /// the one component added to it.
    /// </summary>
    static T Part<T>(GameObject parent, string name) where T : Component, new()
    {
        GameObject part = new GameObject(name);
        if (parent != null)
        {
            part.transform.parent = parent.transform;
        }
        return part.AddComponent<T>();
    }
}
