/*
 * Builds in code the assets and the four scenes the game runs on. Register hands BuildAssets to
 * Host and registers one builder per scene in build-index order. BuildAssets fills the static
 * fields with templates and level data, which the scene builders later read. Each scene builder
 * makes a canvas and its managers, then builds windows with the helpers Node, Make, Label, Press
 * and Window, wiring buttons straight to window methods. Ticket labels from several windows go
 * into one list that is handed to the scene's PlayerScoreManager only after every window exists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CyneVik.GameConstructor;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The part that the engine's editor would hold: the prefabs, the levels and the four scenes
/// (0 boot, 1 menu, 2 and 3 level scenes), wired as the inspector would wire them. Windows start
/// active, hidden by their animator.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The five levels made by BuildAssets. MenuScene and LevelScene each give this same array to
    /// their own LevelManager.
    /// </summary>
    static LevelData_New[] levels;
    /// <summary>
    /// These templates are made once in BuildAssets with no parent, and SelectLevelWindow and
    /// FloatingTextPool receive them as their prefabs.
    /// </summary>
    static LevelItemPrefab levelItem;
    static GameObject page;
    static PaginatorItemPrefab paginator;
    static FloatingText floatingText;

    public static void Register()
    {
        // The registration order sets the build index: boot becomes 0, menu 1, and LevelScene is
        // registered twice so that scenes 2 and 3 share one layout.
        Host.Asset(BuildAssets);
        Host.RegisterScene(BootScene);
        Host.RegisterScene(MenuScene);
        Host.RegisterScene(LevelScene);
        Host.RegisterScene(LevelScene);
    }

    static int BuildAssets()
    {
        // One mixer is shared by both groups, and each group names its own volume parameter,
        // soundVolume or musicVolume.
        var mixer = new AudioMixer { name = "Mixer" };
        // The managers pass ui false, so they get a plain Transform. They are registered as
        // prefabs below rather than placed in a scene.
        var sound = Make<SoundManager>("SoundManager", null, false);
        sound.soundMixer = new AudioMixerGroup { name = "Sound", audioMixer = mixer, volumeParameter = "soundVolume" };
        sound.clickMenuClip = Clip("click");
        sound.levelStartClip = Clip("level start");
        sound.loseClip = Clip("lose");
        sound.winClip = Clip("win");
        // There are two hit clips, so targetHit has length 2.
        sound.targetHit = new[] { Clip("hit 1"), Clip("hit 2") };
        sound.targetSet = Clip("target set");
        var music = Make<MusicManager>("MusicManager", null, false);
        music.musicMixer = new AudioMixerGroup { name = "Music", audioMixer = mixer, volumeParameter = "musicVolume" };
        var volume = Make<SoundMusicManager>("SoundMusicManager", null, false);
        // The volume manager is given the same click clip object as the sound manager.
        volume.clickMenuClip = sound.clickMenuClip;

        // LevelManager reads entry 1 of each collection, one collection per level scene.
        var constructor = Make<GameConstructor>("GameConstructor", null, false);
        constructor.facebookUrl = "https://www.facebook.com/example.gallery";
        constructor.vkUrl = "https://vk.com/example.gallery";
        constructor.twitterUrl = "";
        // These are three silent one-minute tracks; Clip makes each 60 × 44100 = 2,646,000 samples
        // long.
        constructor.musicGame = new[] { Clip("track 1", 60f), Clip("track 2", 60f), Clip("track 3", 60f) };
        constructor.changeSceneEach = 2;
        // Both level-scene collections below point at this one empty hands object.
        var hands = new GameObject("Hands");
        // The standing target's Target child sits at height 0. The moving one is raised by 4
        // inside TargetPrefab.
        var standing = TargetPrefab("StayingTarget", 0f);
        var moving = TargetPrefab("MovingTarget", 4f);
        // Each array has two collections, one per level scene, and both hold the same prefab.
        constructor.playerHands = new[] { Collection(hands), Collection(hands) };
        constructor.stayingTarget = new[] { Collection(standing), Collection(standing) };
        constructor.canMovingTarget = new[] { Collection(moving), Collection(moving) };
        // Only these four objects are registered; the UI templates made below stay in this class's
        // static fields.
        foreach (Component prefab in new Component[] { sound, music, volume, constructor }) Host.RegisterPrefab(prefab.gameObject);

        // Its number, star and status labels are all children of the one item node, and each is
        // kept as its own GameObject.
        levelItem = Make<LevelItemPrefab>("LevelItem", null);
        levelItem.gameObject.AddComponent<Button>();
        levelItem.levelTexts = new[] { Label("Number", levelItem.transform) };
        // There is one label per star count, with texts "*", "**" and "***", so stars has length
        // 3.
        levelItem.stars = new[] { "*", "**", "***" }.Select(s => Label("Stars", levelItem.transform, s).gameObject).ToArray();
        levelItem.finishedPart = Label("Status", levelItem.transform, "finished").gameObject;
        levelItem.avaiblePart = Label("Status", levelItem.transform, "open").gameObject;
        levelItem.blockedPart = Label("Status", levelItem.transform, "locked").gameObject;
        // The page template is a bare UI node with nothing but its RectTransform.
        page = Node("Page", null, true);
        paginator = Make<PaginatorItemPrefab>("Paginator", null);
        paginator.eventTrigger = paginator.gameObject.AddComponent<EventTrigger>();
        paginator.numberPageTexts = new[] { Label("PageNumber", paginator.transform) };
        paginator.pressedPart = Label("Pressed", paginator.transform, "shown").gameObject;
        // UnPressed is an empty UI node, so only the pressed state carries a visible text.
        paginator.unPressedPart = Node("UnPressed", paginator.transform, true);

        floatingText = Make<FloatingText>("FloatingText", null);
        // The cast holds because Make builds a UI node by default, and that node has a
        // RectTransform.
        floatingText.rectTrans = (RectTransform)floatingText.transform;
        floatingText.anim = floatingText.gameObject.AddComponent<Animator>();
        floatingText.colorsText = floatingText.gameObject.AddComponent<FloatingTextColorContainer>();
        floatingText.colorsText.UsualTextColor = Color.white;
        floatingText.colorsText.MidScoreTextColor = Color.green;
        floatingText.colorsText.MaxScoreTextColor = Color.red;
        floatingText.text = Label("Text", floatingText.transform);
        floatingText.text.gameObject.AddComponent<Outline>();

        // Gamefield treats 0 targets and 0 score as unset goals. Level 1 finishes after three
        // counted hits. Level 2 needs 150 points, and its invulnerable spot need not fall. Level 3
        // sets neither goal, so both of its targets, one of them moving, must be down before its
        // 20-second clock runs out. In level 4 the second target falls after 3 seconds. Level 5
        // has a 30-second clock, and one of its targets never counts toward the 2 hits.
        levels = new[]
        {
            Level(targets: 3, ammo: 6, time: 0, score: 0, Spot(-3f, 12f), Spot(0f, 14f), Spot(3f, 12f)),
            Level(targets: 0, ammo: 5, time: 0, score: 150, Spot(-2f, 12f), Spot(2f, 12f), Spot(0f, 16f, invulnerable: true)),
            Level(targets: 0, ammo: 8, time: 20, score: 0, Spot(0f, 12f), Spot(-4f, 14f, path: new Vector3(4f, -4f, 14f))),
            Level(targets: 2, ammo: 5, time: 0, score: 0, Spot(-2f, 12f), Spot(2f, 12f, fallAfter: 3f)),
            Level(targets: 2, ammo: 999, time: 30, score: 0, Spot(-3f, 12f), Spot(3f, 12f), Spot(0f, 14f, counts: false)),
        };
        return 0;
    }

    /// <summary>
    /// This makes a silent mono clip at 44100 Hz. The default 0.5 seconds gives 22050 samples, and
    /// the cast truncates any fraction.
    /// </summary>
    static AudioClip Clip(string name, float seconds = 0.5f) => AudioClip.Create(name, (int)(seconds * 44100), 1, 44100, false);

    /// <summary>
    /// Entry 0 is left null; only index 1 holds the prefab.
    /// </summary>
    static ObjectCollection Collection(GameObject prefab) => new ObjectCollection { collection = new UnityEngine.Object[] { null, prefab } };

    /// <summary>A target on its stand: the bullseye faces the view, 2 above the pivot, which is lifted by height.</summary>
    static GameObject TargetPrefab(string name, float height)
    {
        // The root stays at its pivot. The Target child is raised by height, while the Shadow is
        // added as a sibling under the root, so it stays at the pivot.
        var root = new GameObject(name);
        var target = Make<Target>("Target", root.transform, false);
        target.transform.localPosition = new Vector3(0f, height, 0f);
        var collider = target.gameObject.AddComponent<SphereCollider>();
        collider.center = new Vector3(0f, 2f, 0f);
        collider.radius = 0.6f;
        var bullseye = Node("Bullseye", target.transform, false).transform;
        // The bullseye sits at (0,2,0) − (0,0,0.6) = (0,2,−0.6), the point of the collider sphere
        // on its −z side.
        bullseye.localPosition = collider.center - new Vector3(0f, 0f, collider.radius);
        // The zone radius equals the collider radius of 0.6. The points curve falls from 1 at key
        // 0 to 0.1 at key 1, against a maxScore of 100.
        target.targetZone = new TargetZone
        {
            bestTargetTransform = bullseye,
            boundingSphereRadius = collider.radius,
            maxScore = 100,
            bestTargetPointsCurve = new AnimationCurve(new Keyframe(0f, 1f), new Keyframe(1f, 0.1f)),
        };
        Make<TargetShadow>("Shadow", root.transform, false);
        return root;
    }

    /// <summary>
    /// Every spawn point sits at y −4. A component is added only for an option that is set.
    /// </summary>
    static TargetLevel Spot(float x, float z, bool counts = true, bool invulnerable = false, Vector3? path = null, float fallAfter = 0f)
    {
        var spot = Make<TargetLevel>("TargetLevel", null, false);
        spot.transform.localPosition = new Vector3(x, -4f, z);
        spot.countUpLevel = counts;
        spot.invulnarable = invulnerable;
        // The path has two waypoints: the spot's own position and the given end. In level 3 this
        // runs from (−4,−4,14) to (4,−4,14).
        if (path != null) spot.gameObject.AddComponent<DOTweenPath>().wps = new List<Vector3> { spot.transform.localPosition, path.Value };
        // FallingTime is added only for a positive delay; level 4's second spot gets 3 seconds.
        if (fallAfter > 0f) spot.gameObject.AddComponent<FallingTime>().time = fallAfter;
        return spot;
    }

    static LevelData_New Level(int targets, int ammo, float time, int score, params TargetLevel[] spots)
    {
        var layout = new GameObject("Layout");
        // Passing false keeps local positions, so each spot's (x,−4,z) becomes its place inside
        // the layout that Gamefield instantiates under itself.
        foreach (var spot in spots) spot.transform.SetParent(layout.transform, false);
        return new LevelData_New { prefab = layout, targets = targets, ammo = ammo, time = time, score = score };
    }

    static GameObject Node(string name, Transform parent, bool ui, params Type[] types)
    {
        // UI nodes list RectTransform before the requested types, and non-UI nodes keep a plain
        // Transform.
        var go = ui ? new GameObject(name, new[] { typeof(RectTransform) }.Concat(types).ToArray()) : new GameObject(name, types);
        // A null parent leaves the object at the scene root.
        if (parent != null) go.transform.SetParent(parent, false);
        return go;
    }

    /// <summary>
    /// This builds a node holding one component. ui defaults to true, so managers and scene objects
    /// pass false.
    /// </summary>
    static T Make<T>(string name, Transform parent, bool ui = true) where T : Component => Node(name, parent, ui, typeof(T)).GetComponent<T>();

    static Text Label(string name, Transform parent, string text = "")
    {
        // The text defaults to empty, and Shell.Look skips empty texts, so an unfilled label is
        // not printed.
        var label = Make<Text>(name, parent);
        label.text = text;
        return label;
    }

    static Button Press(string name, Transform parent, UnityAction onClick)
    {
        var button = Make<Button>(name, parent);
        // A null action leaves the button with no listener from this code, as the game-over
        // buttons do.
        if (onClick != null) button.onClick.AddListener(onClick);
        return button;
    }

    static T Window<T>(Transform canvas) where T : WindowPopup
    {
        // The node is named after the window type, for example "PauseWindow", and that name is
        // what Shell.Look prints in brackets.
        var window = Node(typeof(T).Name, canvas, true, typeof(Animator), typeof(T)).GetComponent<T>();
        window.animator = window.GetComponent<Animator>();
        return window;
    }

    static T Switch<T>(string name, Transform parent, UnityAction<T> onClick) where T : Component
    {
        var toggle = Node(name, parent, true, typeof(Button), typeof(T)).GetComponent<T>();
        // The lambda captures the new component, so each click passes that same toggle to the
        // action.
        toggle.GetComponent<Button>().onClick.AddListener(() => onClick(toggle));
        return toggle;
    }

    static (Sound_SFXToggle[], Music_SFXToggle[]) SoundSwitches(Transform parent)
    {
        var sound = Switch<Sound_SFXToggle>("Sound", parent, t => t.ToggleSound());
        (sound.activePart, sound.inactivePart) = Parts(sound, "sound");
        var music = Switch<Music_SFXToggle>("Music", parent, t => t.ToggleMusic());
        (music.activePart, music.inactivePart) = Parts(music, "music");
        // Each array holds one element, which fits the managers' toggle array fields.
        return (new[] { sound }, new[] { music });
    }

    /// <summary>
    /// This makes two labels, such as "sound on" and "sound off", and returns them as the active
    /// and inactive parts.
    /// </summary>
    static (GameObject, GameObject) Parts(Component toggle, string what) =>
        (Label("On", toggle.transform, what + " on").gameObject, Label("Off", toggle.transform, what + " off").gameObject);

    static TargetPanel Panel(string name, Transform parent, TargetType type, bool finish = false)
    {
        var panel = Make<TargetPanel>(name, parent);
        panel.targetType = type;
        panel.counterText = Label("Count", panel.transform);
        // Only finish panels get a score label.
        if (finish) panel.scoreText = Label("Score", panel.transform);
        return panel;
    }

    static Slider Sensitivity(Transform parent)
    {
        var slider = Make<Slider>("Sensitivity", parent);
        // The sensitivity range is 0.1 to 3. Shell's slide command writes the value directly.
        slider.minValue = 0.1f;
        slider.maxValue = 3f;
        return slider;
    }

    static FreeTicketWindow FreeTickets(Transform canvas, List<Text> tickets)
    {
        var window = Window<FreeTicketWindow>(canvas);
        window.descriptionText = Label("Description", window.transform);
        // Accept uses an EventTrigger instead of a Button. Its single PointerClick entry calls
        // Button_Accept, and having an entry and no Button is what lets Shell.Click treat it as
        // clickable.
        window.acceptEventTrigger = Make<EventTrigger>("Accept", window.transform);
        var click = new EventTrigger.Entry { eventID = EventTriggerType.PointerClick };
        click.callback.AddListener(data => window.Button_Accept());
        window.acceptEventTrigger.triggers.Add(click);
        window.acceptNormal = Label("Normal", window.acceptEventTrigger.transform, "watch a video").gameObject;
        window.acceptDisabled = Label("Disabled", window.acceptEventTrigger.transform, "no video").gameObject;
        Press("Cancel", window.transform, window.Button_Cancel);
        // This adds the window's ticket label to the caller's list, so the caller must read the
        // list after this call.
        tickets.Add(Label("Tickets", window.transform));
        return window;
    }

    static void BootScene()
    {
        var canvas = Node("Canvas", null, true).transform;
        // The boot scene holds only a canvas and ConfigGame's loading label; Shell.Boot then waits
        // for the build index to become 1.
        Make<ConfigGame>("ConfigGame", null, false).loadingText = Label("Loading", canvas);
    }

    static void MenuScene()
    {
        var canvas = Node("Canvas", null, true).transform;
        var menu = Make<MenuManager>("MenuManager", null, false);
        Make<LevelManager>("LevelManager", null, false).levelDatas = levels;
        var score = Make<PlayerScoreManager>("PlayerScoreManager", null, false);
        // This list gathers the ticket labels of the main, level-select and free-ticket windows.
        var tickets = new List<Text>();

        // The background window gets no children.
        var background = Window<BackgroundWindow>(canvas);
        var main = Window<MainMenuWindow>(canvas);
        Press("Play", main.transform, main.Buttton_Play);
        main.fb = Press("Facebook", main.transform, main.Button_Facebook).gameObject;
        main.vk = Press("VK", main.transform, main.Button_VK).gameObject;
        main.twitter = Press("Twitter", main.transform, main.Button_Twitter).gameObject;
        main.rateUsButton = Press("RateUs", main.transform, main.Button_RateUs).gameObject;
        Press("Achievements", main.transform, main.Button_ShowAchievments);
        Press("Leaderboard", main.transform, main.Button_ShowLeaderBoard);
        Press("Settings", main.transform, main.Button_Settings);
        Press("Exit", main.transform, main.Button_Exit);
        // The free-tickets button calls the score manager, not the window itself.
        Press("FreeTickets", main.transform, score.Button_FreeTickets);
        tickets.Add(Label("Tickets", main.transform));
        score.totalScorePlayerTexts = new[] { Label("TotalScore", main.transform) };
        // Volume uses a Toggle rather than a Button, so Shell's press flips its isOn.
        var volume = Node("Volume", main.transform, true, typeof(Toggle), typeof(SoundMusic_SFXToggle)).GetComponent<SoundMusic_SFXToggle>();
        (volume.activePart, volume.inactivePart) = Parts(volume, "volume");

        var select = Window<SelectLevelWindow>(canvas);
        // The casts hold because these containers are UI nodes.
        select.pagesContainer = (RectTransform)Node("Pages", select.transform, true).transform;
        select.paginatorContainer = (RectTransform)Node("Paginator", select.transform, true).transform;
        select.levelItemPrefab = levelItem;
        select.pageItemPrefab = page;
        select.paginatorItemPrefab = paginator;
        select.prevPageButton = Press("PrevPage", select.transform, select.Button_PrevPage).gameObject;
        select.nextPageButton = Press("NextPage", select.transform, select.Button_NextPage).gameObject;
        select.countLevelItemsPerPage = 3;
        Press("Back", select.transform, select.Button_Go_Menu);
        Press("FreeTickets", select.transform, score.Button_FreeTickets);
        tickets.Add(Label("Tickets", select.transform));

        var settings = Window<SettingsWindow>(canvas);
        settings.sensSlider = Sensitivity(settings.transform);
        settings.sensValueText = Label("SensitivityValue", settings.transform);
        Press("Close", settings.transform, settings.Button_Close);
        (menu.SoundSfxToggles, menu.MusicSfxToggles) = SoundSwitches(settings.transform);

        menu.windows = new MenuWindows
        {
            BackgroundWindow = background,
            MainMenuWindow = main,
            SelectLevelWindow = select,
            SettingsWindow = settings,
            FreeTicketWindow = FreeTickets(canvas, tickets),
        };
        // ToArray copies the list as it stands, so any ticket label added after this is not
        // counted.
        score.ticketCounterTexts = tickets.ToArray();
    }

    static void LevelScene()
    {
        var canvas = Node("Canvas", null, true).transform;
        // Gamefield later reads the chosen level from this LevelManager's SelectedLevelData.
        Make<LevelManager>("LevelManager", null, false).levelDatas = levels;
        var game = Make<GameManager>("GameManager", null, false);
        var score = Make<PlayerScoreManager>("PlayerScoreManager", null, false);
        var tickets = new List<Text>();
        var field = Make<Gamefield>("Gamefield", null, false);
        field.playerController = Make<PlayerController>("Camera", null, false);
        field.playerController.handsHolder = Node("HandsHolder", field.playerController.transform, false).transform;
        // Each entry earns one star above the first; GetCountStars gives 1 star for 250, 2 for 450
        // and 3 for 650.
        field.starsScore = new[] { 300, 600 };
        // Trigger clicks in Shell build their event data from EventSystem.current, which this
        // object supplies.
        Node("EventSystem", null, false, typeof(EventSystem), typeof(DragThresholdUtil));
        var pool = Make<FloatingTextPool>("FloatingTextPool", canvas);
        pool.prefab = floatingText;
        // The pool is its own container, so new hit labels become its children, and Shell.Look
        // finds them there.
        pool.container = (RectTransform)pool.transform;

        var hud = Node("HUD", canvas, true);
        field.ammoIndicator = Panel("Ammo", hud.transform, TargetType.Ammo);
        field.targetsIndicator = Panel("Targets", hud.transform, TargetType.Targets);
        field.timeIndicator = Panel("Time", hud.transform, TargetType.Time);
        field.scoreIndicator = Panel("Score", hud.transform, TargetType.Score);
        // The HUD with its four panels starts inactive, and Look prints it only while it is
        // active.
        hud.SetActive(false);

        // GameManager opens this briefing window on entering PreGame.
        var briefing = Window<TargetWindow>(canvas);
        briefing.titleMission = Label("Mission", briefing.transform);
        briefing.AmmoTargetPanel = Panel("Ammo", briefing.transform, TargetType.Ammo);
        briefing.TargetsTargetPanel = Panel("Targets", briefing.transform, TargetType.Targets);
        briefing.TimerTargetPanel = Panel("Time", briefing.transform, TargetType.Time);
        briefing.ScoreTargetPanel = Panel("Score", briefing.transform, TargetType.Score);
        Press("Menu", briefing.transform, briefing.Button_GoMenu);
        Press("Start", briefing.transform, briefing.Button_Start);

        var play = Window<InGameWindow>(canvas);
        play.levelNumberText = Label("Level", play.transform);
        Press("Pause", play.transform, play.Button_PauseGame);

        var pause = Window<PauseWindow>(canvas);
        // The pause window's first child is a Blocker graphic.
        Make<NonDrawingGraphic>("Blocker", pause.transform);
        pause.sensSlider = Sensitivity(pause.transform);
        pause.sensValueText = Label("SensitivityValue", pause.transform);
        Press("Menu", pause.transform, pause.Button_GoMenu);
        Press("Restart", pause.transform, pause.Button_RestartLevel);
        Press("Resume", pause.transform, pause.Button_ResumeGame);
        (game.SoundSfxToggles, game.MusicSfxToggles) = SoundSwitches(pause.transform);

        var over = Window<GameOverWindow>(canvas);
        over.descriptionFailed = Label("Reason", over.transform);
        over.bonusContinueText = Label("Bonus", over.transform);
        // Both buttons get no listener here.
        over.spendTicketButton = Press("SpendTicket", over.transform, null);
        over.continueButton = Press("Continue", over.transform, null);
        // This trigger shares its object with the Continue button, so Clickable skips it and a
        // press reaches the button instead.
        over.continueEventTrigger = over.continueButton.gameObject.AddComponent<EventTrigger>();
        over.continueActive = Label("Active", over.continueButton.transform, "continue").gameObject;
        over.continuePassive = Label("Passive", over.continueButton.transform, "no continue").gameObject;
        Press("Menu", over.transform, over.Button_GoMenu);
        Press("Restart", over.transform, over.Button_RestartLevel);
        Press("FreeTickets", over.transform, score.Button_FreeTickets);
        tickets.Add(Label("Tickets", over.transform));

        var finish = Window<FinishWindow>(canvas);
        // The finish panels pass true, so each gets a score label.
        finish.timeFinishTarget = Panel("Time", finish.transform, TargetType.Time, true);
        finish.targetsFinishTarget = Panel("Targets", finish.transform, TargetType.Targets, true);
        finish.ammoFinishTarget = Panel("Ammo", finish.transform, TargetType.Ammo, true);
        finish.scoreFinishTarget = Panel("Accuracy", finish.transform, TargetType.Score, true);
        finish.stars = new[] { "*", "**", "***" }.Select(s => Label("Stars", finish.transform, s).gameObject).ToArray();
        finish.totalScoreText = Label("Total", finish.transform);
        finish.recordText = Label("Record", finish.transform);
        finish.nextLevelButton = Press("Next", finish.transform, finish.Button_NextLevel).gameObject;
        Press("Menu", finish.transform, finish.Button_GoMenu);
        Press("Restart", finish.transform, finish.Button_RestartLevel);
        Node("Confetti", finish.transform, true, typeof(ParticleSystem), typeof(UnscaledTimeParticle));

        // canvasIndicator is the HUD, which is how Look finds it through GameManager.
        game.windows = new GameWindows
        {
            TargetWindow = briefing,
            InGameWindow = play,
            PauseWindow = pause,
            GameOverWindow = over,
            FinishWindow = finish,
            FreeTicketWindow = FreeTickets(canvas, tickets),
            canvasIndicator = hud,
        };
        // As in the menu scene, this reads the list only after FreeTickets has added its label.
        score.ticketCounterTexts = tickets.ToArray();
    }
}
