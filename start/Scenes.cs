// The scenes, built in code as Unity's scene files would hold them: every object, tag, component
// and reference the scripts read.
using HWRWeaponSystem;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Playables;
using UnityEngine.UI;
using UnityStandardAssets.Characters.ThirdPerson;

public static class Scenes
{
    /// <summary>
    /// Every object built here stands at height 0 with only x and z given, active and Untagged by
    /// default; the GameObject constructor already adds it to Engine.objects.
    /// </summary>
    static GameObject New(string name, bool active = true, string tag = "Untagged", float x = 0f, float z = 0f)
    {
        var go = new GameObject(name) { tag = tag };
        go.SetActive(active);
        go.transform.position = new Vector3(x, 0f, z);
        return go;
    }

    /// <summary>
    /// The component is added even when the object starts inactive; Engine.Step only visits
    /// components of active objects, so its Awake and Start wait until the object is activated.
    /// </summary>
    static T New<T>(string name, bool active = true) where T : Component, new()
    {
        return New(name, active).AddComponent<T>();
    }

    /// <summary>
    /// Rebuilt in both MainMenu and GamePlay because Engine.Load destroys every object of the
    /// previous scene; the three AudioSources share one object and reach SoundManger only through
    /// its fields.
    /// </summary>
    static void Sound()
    {
        var sound = New<SoundManger>("SoundManger");
        sound.mainMenuSound = sound.gameObject.AddComponent<AudioSource>();
        sound.btnClickSound = sound.gameObject.AddComponent<AudioSource>();
        sound.playerHitedSound = sound.gameObject.AddComponent<AudioSource>();
    }

    public static void MainMenu()
    {
        Sound();
        New<MyIAPManager>("MyIAPManager");
        var selection = New<ObjectSelection>("ObjectSelection");
        selection.character = new GameObject[4];
        selection.camePosList = new Transform[4];
        // Characters stand 5 apart on x with a camera spot 6 back on z: for i = 2, Character2 is
        // at (10, 0, 0) and CamPos2 at (10, 0, -6). Only Character0 starts active.
        for (int i = 0; i < 4; i++)
        {
            selection.character[i] = New("Character" + i, i == 0, x: i * 5f);
            selection.camePosList[i] = New("CamPos" + i, x: i * 5f, z: -6f).transform;
        }
        // Index i is the price of Character i, so character 0 is free.
        selection.price = new[] { 0, 500, 1000, 1500 };
        selection.BtnNext = New("BtnNext");
        selection.BtnPrevious = New("BtnPrevious");
        // Panels and buttons that appear later start inactive; the rest are active from the first
        // frame.
        selection.errorPannel = New("ErrorPanel", false);
        selection.buyButton = New("BuyButton", false);
        selection.pricePannel = New("PricePanel", false);
        selection.selectButton = New("SelectButton");
        selection.loadingPannel = New("SelectionLoadingPanel", false);
        selection.loadingbar = New<Image>("SelectionLoadingBar");
        selection.totalCoins = New<Text>("TotalCoins");
        selection.priceText = New<Text>("PriceText");
        selection.UnloackAllbutton = New("UnlockAllButton");
        selection.mainMenuCamera = New<MainMenuCamera>("MainCamera");
        selection.mainMenuCamera.transform.position = new Vector3(0f, 5f, -20f);

        var menu = New<MainMenu>("MainMenu");
        menu.selection = selection;
        menu.mainMenu = New("MainMenuPanel");
        menu.settingPannel = New("SettingPanel", false);
        menu.soundBar = New<Slider>("SoundSlider");
        menu.soundBar.value = 1f;
        menu.loadingScreen = New("LoadingScreen", false);
        menu.selectionPannel = New("SelectionPanel", false);
        menu.lostDataPannel = New("LostDataPanel", false);
        menu.loadingbar = New<Image>("MenuLoadingBar");
        menu.systemMemory = New<Text>("SystemMemory");
    }

    public static void Intro()
    {
        // Only the loader and its UI exist in Intro; the loading panel starts hidden.
        var loader = New<LevelLoader>("LevelLoader");
        loader.timeline = New<PlayableDirector>("Timeline");
        loader.loagingBar = New<Image>("IntroLoadingBar");
        loader.loadingPannel = New("IntroLoadingPanel", false);
        loader.SkipButton = New("SkipButton");
    }

    public static void GamePlay()
    {
        // WeaponSystem sets its static Pool in Awake, so the pool is reachable only after the
        // scene's first Step, which the start's load line runs.
        Sound();
        New<WeaponSystem>("WeaponSystem");
        New<GamePlayStore>("GamePlayStore").moneyText = New<Text>("MoneyText");
        // FadeInFadeOut and GuidController must exist before any Point call, because Point looks
        // them up with FindObjectOfType at build time and keeps whatever it finds then.
        New<FadeInFadeOut>("FadeInFadeOut").fadeScreen = New("FadeScreen", false);
        var guide = New<GuidController>("GuidController");
        guide.btnSkip = New("BtnSkip", false);
        guide.guidePannel = New("GuidePanel", false);
        guide.guideText = New<Text>("GuideTextLabel");

        // The player must stay active, tagged Player and carry a Rigidbody: GuidController.BtnSkip
        // finds it by tag and clears isKinematic on that body.
        var player = New("Player", tag: "Player");
        player.AddComponent<CapsuleCollider>();
        player.AddComponent<Rigidbody>();
        player.AddComponent<Animator>();
        player.AddComponent<ThirdPersonUserControl>();
        player.AddComponent<ThirdPersonCharacter>();
        player.AddComponent<HeadLookController>();
        var health = player.AddComponent<HealthController>();
        health.bloodparticle = New("BloodParticle", false);
        health.particlePos = player.transform;
        var arrowManager = player.AddComponent<ArrowManager>();
        arrowManager.arrow = New("Arrow");
        arrowManager.bag = New("PizzaBag", false);
        // A separate object, not a child of the player, carrying the fightingOrgan tag on its own
        // sphere collider.
        New("PlayerFoot", tag: "fightingOrgan").AddComponent<SphereCollider>();
        var near = New<NearObjectController>("NearObjectController");
        near.areaCenterPoint = player.transform;

        var car = New("Car", tag: "P_Vehicle", x: 40f);
        car.AddComponent<CapsuleCollider>();
        car.AddComponent<Rigidbody>();
        var parts = car.AddComponent<CarComponents>();
        parts.weaponBoxes = New("WeaponBoxes", false);
        parts.door2nd = New("CarDoor2", x: 41f).transform;
        parts.sitPoint2 = New("CarSeat2", x: 40.5f).transform;
        parts.handleTrigger2 = New("CarHandle2");
        var passenger = New<AIPassenger>("Passenger");
        // Starts disabled: AIPassenger turns itself off at the end of its Update, so each enabling
        // gives exactly one Update.
        passenger.enabled = false;

        // The guide route: two points on foot, a pizza shop, then passenger pickup, drop and weapon pickup by car.
        var weapons = Point("WeaponPoint", 300f, null, fadeScreen: true);
        weapons.isWeaoponPickUpPoint = weapons.isArrowHide = true;
        // Points are built in reverse route order because each needs the next one's GuideText
        // already made; WeaponPoint, the last, gets no next point.
        var drop = Point("DropPoint", 200f, weapons, money: true);
        drop.isPassengerDrop = true;
        var pickup = Point("PickupPoint", 100f, drop);
        pickup.isPassengerPoint = true;
        pickup.aiPassenger = passenger;
        var pizzaShop = Point("PizzaShop", 30f, pickup);
        pizzaShop.isPizzaShop = true;
        // Point2 is built inside this call and becomes Point1's next; only Point1 is activated, so
        // the chain starts at z 10 and continues through z 20, 30, 100, 200 and 300.
        Point("Point1", 10f, Point("Point2", 20f, pizzaShop, money: true)).gameObject.SetActive(true);

        Walker("Enemy", -10f, 0f).AddComponent<NavmeshController>();
        foreach (var (name, x) in new[] { ("Pedestrian1", 5f), ("Pedestrian2", -5f), ("Pedestrian3", 100f) })
        {
            Walker(name, x, 5f).AddComponent<AICharacterControl>();
        }
        // One active object per tag, named as the tag, at z -30 with a sphere collider, so the
        // start's send line can pass that collider as a trigger argument.
        foreach (var tag in new[] { "EnemyfightingOrgan", "healthBag", "money", "GunShopingPoint" })
        {
            New(tag, tag: tag, z: -30f).AddComponent<SphereCollider>();
        }
        var look = New<LookAtHead>("LookAtHead");
        look.target = player.transform;
        look.transform.position = new Vector3(3f, 2f, 3f);
        New<MoveBetweenPoints>("MoveBetweenPoints").transform.position = new Vector3(5f, 0f, 0f);
    }

    /// <summary>
    /// Each walker carries the Animator and NavMeshAgent that AICharacterControl.RunOnFire fetches
    /// with GetComponent, plus a capsule collider.
    /// </summary>
    static GameObject Walker(string name, float x, float z)
    {
        var walker = New(name, x: x, z: z);
        walker.AddComponent<CapsuleCollider>();
        walker.AddComponent<Animator>();
        walker.AddComponent<NavMeshAgent>();
        return walker;
    }

    static GuideText Point(string name, float z, GuideText next, bool money = false, bool fadeScreen = false)
    {
        var point = New(name, false, z: z);
        point.AddComponent<SphereCollider>();
        var text = point.AddComponent<GuideText>();
        // Two sentences per point, e.g. "PizzaShop reached." and "Go on to the next point.".
        text.sentenceList = new[] { name + " reached.", "Go on to the next point." };
        text.particle = New(name + "Particle");
        text.guidController = Object.FindObjectOfType<GuidController>();
        text.mapIcon = point.AddComponent<bl_MiniMapItem>();
        // A null next gives an empty array, so nextPoint is never null.
        text.nextPoint = next == null ? new GameObject[0] : new[] { next.gameObject };
        text.isMoneyRecieve = money;
        text.isFadeScreen = fadeScreen;
        text.fadeInOut = Object.FindObjectOfType<FadeInFadeOut>();
        return text;
    }
}
