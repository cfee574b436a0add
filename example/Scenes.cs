// The scenes the scripts name, as the engine's editor would hold them: objects, tags, inspector
// values and references. The art is blank: textures and sprites are empty, clips have a length.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    public static void Register()
    {
        // The boot scene holds only the service objects; the main menu and the end screen are
        // scenes of their own.
        Engine.RegisterScene("boot", Boot);
        Engine.RegisterScene("mainMenu", MainMenu);
        // Level 1 leads to "2" through SwitchLevel. Level 2 is the last, so its way out carries
        // EndLevel towards "End".
        Engine.RegisterScene("1", () => Level(false, "2"));
        Engine.RegisterScene("2", () => Level(true, "End"));
        Engine.RegisterScene("End", End);
    }

    static GameObject Obj(string name, Transform parent = null, string tag = null, float x = 0, float y = 0, float z = 0)
    {
        var g = new GameObject(name);
        g.transform.parent = parent;
        // The parent is set before the position, so x, y and z are relative to the parent; with no
        // parent they are world coordinates.
        g.transform.localPosition = new Vector3(x, y, z);
        if (tag != null) g.tag = tag;
        return g;
    }

    static GameObject UI(string name, Transform parent, string tag = null)
    {
        // uGUI objects get a RectTransform at creation and no position, so their layout keeps its
        // defaults.
        var g = new GameObject(name, typeof(RectTransform));
        g.transform.parent = parent;
        if (tag != null) g.tag = tag;
        return g;
    }

    /// <summary>
    /// Clips carry only a name and a length, which is 0.3 seconds unless given.
    /// </summary>
    static AudioClip Clip(string name, float length = 0.3f) => new AudioClip(name, length);

    static void Anim(Animation animation, string name, float length, WrapMode mode = WrapMode.Once, string function = null, float at = 0)
    {
        var clip = new AnimationClip { length = length, wrapMode = mode };
        // The event calls the named function at time at. The camera's fade clip fires Play at 1
        // second, its very end, and the zombie's attack clips fire CreateCamPlayerDamage half way
        // through.
        if (function != null) clip.AddEvent(new AnimationEvent { time = at, functionName = function });
        animation.AddClip(clip, name);
    }

    // A touch button: a texture that GUITextureObject lays out around the screen centre.
    static GUITexture Button(string name, Transform parent, float x, float y, float width, float height)
    {
        var g = Obj(name, parent);
        var texture = g.AddComponent<GUITexture>();
        var layout = g.AddComponent<GUITextureObject>();
        // With center set, posX and posY offset the button from the screen centre. The main menu's
        // four buttons sit at y 100, 30, -40 and -110, 70 apart.
        layout.center = true; layout.posX = x; layout.posY = y; layout.scaleX = width; layout.scaleY = height;
        return texture;
    }

    // A check box: the mark is the first child, shown while the option is on.
    static GUITexture Check(string name, Transform parent, float x)
    {
        GUITexture field = Button(name, parent, x, 0, 40, 40);
        // The mark is created straight after the box, so it is the box's first child.
        Obj(name + "Mark", field.transform).AddComponent<GUITexture>();
        return field;
    }

    static GameObject Notice(string name, Transform parent, string text)
    {
        GameObject g = UI(name, parent);
        g.AddComponent<Text>().text = text;
        // Notices start hidden, and the listeners wired in the main menu and the dead screen show
        // them.
        g.SetActive(false);
        return g;
    }

    static void Brains(Transform parent)
    {
        GameObject g = UI("Brains", parent);
        // Brains is handed the Text on its own object to write into.
        g.AddComponent<Brains>().text = g.AddComponent<Text>();
    }

    static void Common(bool touchOverlay)
    {
        Obj("Audio", tag: "Audio").AddComponent<AudioSource>();
        Obj("Settings", tag: "Settings").AddComponent<LoadSettings>();
        // This is the full-screen object that show leaves out of its texture list.
        GameObject fade = Obj("Fade", tag: "Fade");
        fade.AddComponent<GUITexture>();
        fade.AddComponent<Fade>();
        GameObject touch = Obj("MouseTouchEmulator", tag: "MouseTouchEmulator");
        touch.AddComponent<MouseTouchEmulator>();
        // The touch emulator overlay is added only in the main menu, since the levels pass false.
        if (touchOverlay) touch.AddComponent<TestEmulator>();
        Obj("GoogleAnalitycsHandler").AddComponent<GoogleAnalitycsHandler>();
        Obj("AndroidNativeUI").AddComponent<AndroidNativeUI>();
        GameObject music = Obj("Music");
        // The music clip lasts 120 seconds; every other clip here is short.
        music.AddComponent<AudioSource>().clip = Clip("music", 120);
        music.AddComponent<BackGroundSound>();
    }

    // The touch options window, in the main menu and in the pause menu.
    static GameObject OptionsWindow(Transform parent)
    {
        GameObject window = Obj("OptionsWindow", parent);
        var options = window.AddComponent<OptionsController>();
        options.controlSliderPoint = Button("ControlSlider", window.transform, 0, 120, 30, 30);
        // Each slider's layout component is taken from the button just made, so the point and its
        // layout share one object.
        options.controlSliderGUI = options.controlSliderPoint.GetComponent<GUITextureObject>();
        options.volumeSliderPoint = Button("VolumeSlider", window.transform, 0, 60, 30, 30);
        options.volumeSliderGUI = options.volumeSliderPoint.GetComponent<GUITextureObject>();
        // The three check boxes stand 150 apart on one row at y 0, each with its mark as first
        // child.
        options.enableSoundField = Check("SoundField", window.transform, -150);
        options.alternativeField = Check("AlternativeField", window.transform, 0);
        options.classicField = Check("ClassicField", window.transform, 150);
        options.applyField = Button("ApplyButton", window.transform, -100, -100, 120, 50);
        options.cancelField = Button("CancelButton", window.transform, 100, -100, 120, 50);
        options.click = Clip("click");
        // The window starts hidden. It is returned so the main menu and the pause menu each build
        // and hold a window of their own.
        window.SetActive(false);
        return window;
    }

    static void Boot()
    {
        // The boot scene has none of the Common objects, so it has no fade, audio, settings or
        // touch emulator.
        Obj("ADsController").AddComponent<ADsController>();
        Obj("GoogleAnalytics").AddComponent<GoogleAnalytics>();
        Obj("AndroidNativeUI").AddComponent<AndroidNativeUI>();
    }

    static void MainMenu()
    {
        Common(true);
        // This controller is found by its MainMenuController tag; the level's pause menu carries
        // the same tag.
        var menu = Obj("MainMenuController", tag: "MainMenuController").AddComponent<MainMenuController>();
        menu.newGameField = Button("NewGameButton", null, 0, 100, 200, 50);
        menu.continueField = Button("ContinueButton", null, 0, 30, 200, 50);
        menu.optionsField = Button("OptionsButton", null, 0, -40, 200, 50);
        menu.exitField = Button("ExitButton", null, 0, -110, 200, 50);
        menu.click = Clip("click");
        menu.exitWindow = Obj("ExitWindow");
        menu.exitWindow.AddComponent<Exit>();
        // The exit window starts hidden, as do the save and new game windows below.
        menu.exitWindow.SetActive(false);
        // This options window has no parent and sits at the scene root.
        menu.optionsWindow = OptionsWindow(null);
        menu.saveWindow = Obj("SaveWindow");
        var save = menu.saveWindow.AddComponent<SaveWindow>();
        save.okButton = Button("OkButton", menu.saveWindow.transform, 0, -160, 120, 50);
        save.click = Clip("click");
        menu.saveWindow.SetActive(false);
        menu.newGameWindow = Obj("NewGameWindow");
        var newGame = menu.newGameWindow.AddComponent<NewGameWindow>();
        newGame.yesButton = Button("YesButton", menu.newGameWindow.transform, -80, -160, 120, 50);
        newGame.noButton = Button("NoButton", menu.newGameWindow.transform, 80, -160, 120, 50);
        newGame.click = Clip("click");
        menu.newGameWindow.SetActive(false);

        // The uGUI menu: buttons call these objects' methods.
        GameObject canvas = UI("Canvas", null);
        var start = UI("NewGame", canvas.transform).AddComponent<NewGame>();
        // The button's event calls its own component's StartNewGame.
        start.onNewGame.AddListener(start.StartNewGame);
        var resume = UI("ContinueGame", canvas.transform).AddComponent<ContinueGame>();
        GameObject noSave = Notice("NoSaveNotice", canvas.transform, "NO SAVED GAME");
        GameObject noBrains = Notice("NoBrainsNotice", canvas.transform, "NOT ENOUGH BRAINS");
        // ContinueGame has three outcome events, and each is bound here: an existing game loads,
        // while a missing save or too few brains shows the matching notice.
        resume.onGameExist.AddListener(resume.LoadGame);
        resume.onGameDoesntExist.AddListener(() => noSave.SetActive(true));
        resume.onNotEnoughtBrains.AddListener(() => noBrains.SetActive(true));
        Brains(canvas.transform);
        UI("MoreGames", canvas.transform).AddComponent<MoreGames>();
        GameObject panel = UI("OptionsPanel", canvas.transform);
        // Each option control names its prefs key: ControlOption and VolumeOption get a Slider,
        // and SoundOption, AlternativeOption and ClassicOption get a Toggle.
        foreach (string key in new[] { "Control", "Volume" })
        {
            GameObject slider = UI(key + "Option", panel.transform);
            slider.AddComponent<Slider>();
            slider.AddComponent<OptionsSlider>().optionKey = key;
        }
        foreach (string key in new[] { "Sound", "Alternative", "Classic" })
        {
            GameObject toggle = UI(key + "Option", panel.transform);
            toggle.AddComponent<Toggle>();
            toggle.AddComponent<OptionsToggle>().optionKey = key;
        }
        // The panel starts hidden, with all five controls inside it.
        panel.SetActive(false);
        UI("Options", canvas.transform).AddComponent<Options>();
        GameObject banner = UI("Baner", canvas.transform);
        // The banner holds a single 0.5 second clip named "baner", played once.
        Anim(banner.AddComponent<Animation>(), "baner", 0.5f);
        banner.AddComponent<BanerController>();
    }

    static void Level(bool last, string next)
    {
        Common(false);
        // The FPS behaviour is given a time of 0.5.
        Obj("FPS").AddComponent<FPS>().time = 0.5f;

        // Prefabs
        GameObject spark = Obj("BulletSparc");
        spark.AddComponent<TimeLive>().timeToLive = 1;
        GameObject hitBlood = Obj("BulletBlood");
        hitBlood.AddComponent<TimeLive>().timeToLive = 1;
        GameObject shell = Obj("Shell");
        shell.AddComponent<TimeLive>().timeToLive = 2;
        var flight = shell.AddComponent<ShellController>();
        // The shell's mesh is a child object, handed to ShellController as a Transform.
        flight.mesh = Obj("ShellMesh", shell.transform).transform;
        flight.power = 100; flight.random = 1;
        GameObject screenBlood = Obj("Blood");
        var overlay = screenBlood.AddComponent<PlayerDamageTextureController>();
        // The blood overlay gets one blank texture, a 100 by 100 scale, and its random ranges for
        // scale, position and rotation.
        overlay.tex = new Texture(); overlay.scaleX = 100; overlay.scaleY = 100; overlay.randScale = 2;
        overlay.randPosX = 0.2f; overlay.randPosY = 0.2f; overlay.randRotation = 30; overlay.timeLive = 1;
        // Prefab takes these four objects and all their children out of the scene list. They get
        // no frame messages and show doesn't list them; they serve only as sources for copies.
        foreach (GameObject prefab in new[] { spark, hitBlood, shell, screenBlood }) Engine.Prefab(prefab);

        // The player on layer 13, which the gun's ray leaves out
        GameObject player = Obj("Player", tag: "Player");
        player.layer = 13;
        player.AddComponent<CapsuleCollider>();
        var character = player.AddComponent<CharacterMainCotroll>();
        // Cam sits 1.6 above the player's feet. It carries the "Cam" tag that CharacterMainCotroll
        // and show look up to pitch and report the view.
        GameObject cam = Obj("Cam", player.transform, "Cam", 0, 1.6f);
        // The camera under Cam is tagged CamAnimationController and holds the hit and fade clips
        // that CamAnimationController plays.
        GameObject camera = Obj("Camera", cam.transform, "CamAnimationController");
        camera.AddComponent<Camera>();
        var camAnimation = camera.AddComponent<Animation>();
        Anim(camAnimation, "hit1", 0.3f);
        Anim(camAnimation, "hit2", 0.3f);
        // The event is placed at 1, the clip's full length, so it fires just as the fade ends.
        Anim(camAnimation, "fade", 1, WrapMode.Once, "Play", 1);
        camera.AddComponent<CamAnimationController>();
        camera.AddComponent<CamFadeEndGame>();
        GameObject overlayCamera = Obj("GunCamera", camera.transform);
        overlayCamera.AddComponent<Camera>();
        overlayCamera.AddComponent<CameraFieldOfView>();

        // The gun hangs from the camera, 0.1 right, 0.25 down and 0.4 ahead, so it follows both
        // turn and pitch; it shares the player's layer 13.
        GameObject gun = Obj("Gun", camera.transform, "Gun", 0.1f, -0.25f, 0.4f);
        gun.layer = 13;
        var type = gun.AddComponent<GunType>();
        type.damage = 25; type.effectiveRange = 100; type.rateOfFire = 600; type.numberOfCharges = 30; type.rechargeSpeed = 1.5f; type.recoil = 0.2f;
        var sway = gun.AddComponent<GunMove>();
        sway.hardness = 0.3f; sway.moveHardness = 1;
        var shoot = gun.AddComponent<ShootController>();
        shoot.bulletSparcPrefab = spark.transform; shoot.bulletBloodPrefab = hitBlood.transform;
        // The gun starts with 30 loaded and 90 as its maximum, so show reports "ammo 30/90" on
        // entering a level.
        shoot.flameRand = 0.3f; shoot.currenChargeCount = 30; shoot.maxCharges = 90;
        GameObject flame = Obj("Flame", gun.transform);
        flame.AddComponent<TimeLiveDisable>().timeToLive = 0.05f;
        // The muzzle flame starts hidden.
        flame.SetActive(false);
        shoot.shootFlame = flame.transform;
        GameObject mesh = Obj("GunMesh", gun.transform, "GunMesh");
        var meshAnimation = mesh.AddComponent<Animation>();
        // GunIdle loops over 2 seconds. The two walking clips loop each second with a StepSound
        // event at 0.5, on the mesh object that also holds FootStep and an AudioSource.
        Anim(meshAnimation, "GunIdle", 2, WrapMode.Loop);
        Anim(meshAnimation, "GunForward", 1, WrapMode.Loop, "StepSound", 0.5f);
        Anim(meshAnimation, "GunForwardSnipe", 1, WrapMode.Loop, "StepSound", 0.5f);
        mesh.AddComponent<AudioSource>();
        mesh.AddComponent<FootStep>().step = Clip("step");
        GameObject arms = Obj("GunArms", gun.transform);
        var armsAnimation = arms.AddComponent<Animation>();
        Anim(armsAnimation, "Reload", 1.5f);
        // The Reload clip lives on GunArms, a sibling of GunMesh, so GunAnimationsController on
        // the mesh is handed the arms' Animation explicitly.
        mesh.AddComponent<GunAnimationsController>().gun = armsAnimation;
        Anim(Obj("Bolt", gun.transform, "GunBolt").AddComponent<Animation>(), "bolt", 0.1f);
        Obj("Smoke", gun.transform, "ShootSmoke").AddComponent<ParticleSystem>();
        Obj("ShellPoint", gun.transform, "PlayerShell").AddComponent<ShellCreator>().shellPrefab = shell.transform;
        GameObject gunSounds = Obj("GunSounds", gun.transform, "GunSounds");
        gunSounds.AddComponent<AudioSource>();
        var sounds = gunSounds.AddComponent<SoundsController>();
        // The reload sound lasts 1.2 seconds, against the 1.5 second Reload clip.
        sounds.shoot = Clip("shoot"); sounds.reload = Clip("reload", 1.2f);

        // The touch HUD; the stick is laid out before MainGUIController takes its rest position
        GameObject stick = Obj("Stick");
        GameObject hud = Obj("MainGUI", tag: "MainGUIController");
        stick.transform.parent = hud.transform;
        var gui = hud.AddComponent<MainGUIController>();
        // angleLimit 60 is the pitch clamp CharacterMainCotroll applies: a look of 80 degrees up
        // stops at 60.
        gui.stickReciveSpeed = 0.3f; gui.stickPositionLimit = 40; gui.angleLimit = 60;
        GameObject joy = Obj("Joy", hud.transform);
        gui.joy = joy.AddComponent<GUITexture>();
        var frame = joy.AddComponent<GUIButtonsController>();
        frame.posX = 20; frame.posY = 20; frame.scaleX = 150; frame.scaleY = 150; frame.maxLimit = 1.1f; frame.minLimit = 0.8f;
        GameObject joyBack = Obj("JoyBack", joy.transform);
        joyBack.AddComponent<GUITexture>();
        var backLayout = joyBack.AddComponent<GUIButtons>();
        backLayout.scaleX = 100; backLayout.scaleY = 100; backLayout.allScale = 1;
        // The lambda marks each button's role on its GUIButton: shoot, reload or snipe.
        gui.shootButton = HudButton("ShootButton", joy.transform, 180, 150, 90, b => b.isShoot = true);
        gui.reloadButton = HudButton("ReloadButton", joy.transform, 90, 80, 60, b => b.isReload = true);
        gui.snipeButton = HudButton("SnipeButton", joy.transform, 0, 130, 60, b => b.isSnipe = true);
        gui.stick = stick.AddComponent<GUITexture>();
        var stickPlace = stick.AddComponent<TouchFieldController>();
        stickPlace.posX = 121; stickPlace.posY = 121; stickPlace.scaleX = 50; stickPlace.scaleY = 50; stickPlace.state[0] = true;
        GameObject look = Obj("LookField", hud.transform);
        gui.lookField = look.AddComponent<GUITexture>();
        var lookPlace = look.AddComponent<TouchFieldControllerRealTime>();
        lookPlace.screenScaleX = 0.5f; lookPlace.screenScaleY = 1; lookPlace.state[2] = true;
        GameObject levelLabel = Obj("LevelLabel", hud.transform);
        levelLabel.AddComponent<GUIText>();
        var labelPlace = levelLabel.AddComponent<TextController>();
        // Application.loadedLevelName is already set to the scene being built, so the label reads
        // "LEVEL 1" or "LEVEL 2".
        labelPlace.text = "LEVEL " + Application.loadedLevelName; labelPlace.posX = 10; labelPlace.posY = 40; labelPlace.state[1] = true;
        GameObject hint = Obj("Hint", hud.transform);
        hint.AddComponent<GUIText>().text = "FIND THE EXIT";
        var hintPlace = hint.AddComponent<GUITextObject>();
        // The hint is centred 200 above the screen centre, at font size 16.
        hintPlace.center = true; hintPlace.posY = 200; hintPlace.fontSize = 16;

        // The uGUI HUD
        GameObject canvas = UI("Canvas", null);
        // GUIDPIScaller is handed the CanvasScaler of the same canvas.
        canvas.AddComponent<GUIDPIScaller>().scaller = canvas.AddComponent<CanvasScaler>();
        GameObject stickUI = UI("Joystick", canvas.transform);
        var joystick = stickUI.AddComponent<UIJoystick>();
        joystick.joyBody = UI("JoyBody", stickUI.transform);
        joystick.maxJoyPos = 50; joystick.joySmooth = 10;
        // LookPad drives the touch HUD's MainGUIController, so both HUDs feed one controller.
        UI("LookPad", canvas.transform).AddComponent<LookFieldController>().controller = gui;
        // The current charges Text is created once and also handed to HearController as its text.
        var current = UI("GunCurrentCharges", canvas.transform, "GunCurrentCharges").AddComponent<Text>();
        UI("GunMaxCharges", canvas.transform, "GunMaxCharges").AddComponent<Text>();
        GameObject noise = UI("HearController", canvas.transform, "HearController");
        noise.AddComponent<Image>();
        var hear = noise.AddComponent<HearController>();
        // HearController gets four blank noise icons, named noise0 to noise3.
        hear.icons = new[] { new Sprite { name = "noise0" }, new Sprite { name = "noise1" }, new Sprite { name = "noise2" }, new Sprite { name = "noise3" } };
        hear.gui = gui; hear.text = current; hear.character = character;
        var ammoPlace = UI("AmmoPanel", canvas.transform).AddComponent<GUIElementPosition>();
        // The ammo panel has one position for the classic layout and one for the alternative
        // layout.
        ammoPlace.classicPos = new Vector3(700, 40, 0); ammoPlace.alternativePos = new Vector3(100, 40, 0);
        Obj("NewGUIController").AddComponent<NewGUIController>().UI = canvas;

        // The touch pause menu, with its option window and exit window
        var pause = Obj("GameMenuController", tag: "MainMenuController").AddComponent<GameMenuController>();
        pause.gameMenu = Obj("GameMenu");
        pause.mainGUI = hud;
        pause.resumeButtonField = Button("ResumeButton", pause.gameMenu.transform, 0, 100, 200, 50);
        pause.optionsButtonField = Button("MenuOptionsButton", pause.gameMenu.transform, 0, 30, 200, 50);
        pause.mainMenuButtonField = Button("MainMenuButton", pause.gameMenu.transform, 0, -40, 200, 50);
        // A second options window is built under the game menu, so it hides along with that menu.
        pause.optionWindow = OptionsWindow(pause.gameMenu.transform);
        pause.exitWindow = Obj("ExitWindow", pause.gameMenu.transform);
        var exit = pause.exitWindow.AddComponent<GameExitController>();
        exit.yesField = Button("YesButton", pause.exitWindow.transform, -80, -160, 120, 50);
        exit.noField = Button("NoButton", pause.exitWindow.transform, 80, -160, 120, 50);
        pause.exitWindow.SetActive(false);
        pause.click = Clip("click");
        // The whole pause menu starts hidden, its exit window included.
        pause.gameMenu.SetActive(false);
        Obj("Admob", tag: "Admob").AddComponent<AdmobCreator>();

        // The dead screen
        GameObject dead = Obj("DeadScreen", tag: "DeadScreen");
        GameObject deadPanel = UI("DeadPanel", dead.transform);
        Brains(deadPanel.transform);
        var revive = UI("Revive", deadPanel.transform).AddComponent<ContinueGame>();
        GameObject noBrains = Notice("NoBrainsNotice", deadPanel.transform, "NOT ENOUGH BRAINS");
        // A revive hides the dead panel; too few brains shows the notice instead.
        revive.onResurection.AddListener(() => deadPanel.SetActive(false));
        revive.onNotEnoughtBrains.AddListener(() => noBrains.SetActive(true));
        UI("ToMainMenu", deadPanel.transform).AddComponent<ToMainMenu>();
        deadPanel.SetActive(false);
        // The panel starts hidden, and DeadScreenController.ShowDeadScreen is what turns it on.
        dead.AddComponent<DeadScreenController>().deadScreen = deadPanel;

        // The world: a zombie with its path ahead, pickups and the way out behind, a wall far ahead
        Zombie("Zombie", 12, screenBlood.transform);
        GameObject ammo = Obj("AmmoBox", z: -1.6f);
        ammo.AddComponent<SphereCollider>().isTrigger = true;
        var ammoBox = ammo.AddComponent<AmmoBox>();
        ammoBox.addAmmo = 60; ammoBox.ammoSound = Clip("ammo");
        GameObject med = Obj("MedicalBox", z: -3);
        med.AddComponent<SphereCollider>().isTrigger = true;
        var medBox = med.AddComponent<MedicalBox>();
        medBox.addHP = 50; medBox.medSound = Clip("med");
        GameObject way = Obj("LevelEnd", z: -6);
        var wayOut = way.AddComponent<SphereCollider>();
        wayOut.isTrigger = true; wayOut.radius = 1;
        // Level 1 gets SwitchLevel to "2", and level 2 gets EndLevel to "End".
        if (last) way.AddComponent<EndLevel>().levelName = next;
        else way.AddComponent<SwitchLevel>().levelName = next;
        // The wall is tagged Static, centred 1.5 up with a collider radius of 2.
        Obj("Wall", null, "Static", 0, 1.5f, 25).AddComponent<SphereCollider>().radius = 2;
    }

    static GUITexture HudButton(string name, Transform parent, float x, float y, float size, Action<GUIButton> kind)
    {
        GameObject g = Obj(name, parent);
        GUITexture texture = g.AddComponent<GUITexture>();
        var layout = g.AddComponent<GUIButton>();
        layout.posX = x; layout.posY = y; layout.scaleX = size; layout.scaleY = size; layout.allScale = 1;
        // kind runs after the shared layout values, so it only sets the role flag.
        kind(layout);
        return texture;
    }

    static void Zombie(string name, float z, Transform screenBlood)
    {
        GameObject zombie = Obj(name, z: z);
        zombie.AddComponent<AudioSource>();
        var animation = zombie.AddComponent<Animation>();
        // Three looping movement clips last 1 second each, followed by two hit clips of 0.5
        // seconds.
        foreach (string clip in new[] { "idle", "walk", "shamble" }) Anim(animation, clip, 1, WrapMode.Loop);
        Anim(animation, "hit1", 0.5f);
        Anim(animation, "hit2", 0.5f);
        // Both attack clips fire CreateCamPlayerDamage half way through, at 0.5 of their 1 second.
        Anim(animation, "attack1", 1, WrapMode.Once, "CreateCamPlayerDamage", 0.5f);
        Anim(animation, "attack2", 1, WrapMode.Once, "CreateCamPlayerDamage", 0.5f);
        zombie.AddComponent<NavMeshAgent>();
        zombie.AddComponent<CapsuleCollider>().radius = 0.3f;
        var sink = zombie.AddComponent<ZombieTimeLive>();
        // ZombieTimeLive starts disabled, with 3 seconds to live.
        sink.timeToLive = 3; sink.enabled = false;
        var ai = zombie.AddComponent<ZombieAI>();
        // The two patrol points lie 3 to either side at the zombie's own z. They are root objects,
        // so they stay in place while it moves.
        ai.path = new[] { Obj(name + "PathA", null, null, -3, 0, z).transform, Obj(name + "PathB", null, null, 3, 0, z).transform };
        // The six sounds go in this order: moan, roar, two attacks and two deaths.
        ai.sounds = new[] { Clip("moan", 2), Clip("roar", 2), Clip("attack1"), Clip("attack2"), Clip("death1"), Clip("death2") };
        ai.maxPointDist = 0.5f; ai.attackDistance = 1.5f; ai.attackSpeed = 2; ai.dmg = 25;
        // camTexDamage gets the blood overlay prefab, with HP 100 and damage 25.
        ai.minHearingDistance = 8; ai.seeDistance = 10; ai.maxSeeAngle = 60; ai.HP = 100; ai.camTexDamage = screenBlood;
        GameObject mesh = Obj("ZombieMesh", zombie.transform);
        mesh.AddComponent<Renderer>();
        // RandomTexture is given two blank textures to choose from.
        mesh.AddComponent<RandomTexture>().tex = new[] { new Texture(), new Texture() };
        // The torso sits 1.2 up with radius 0.5 and dmg 34; the head sits 1.8 up with radius 0.2
        // and dmg 100.
        BodyPart("Torso", zombie.transform, 1.2f, 0.5f, 34);
        BodyPart("Head", zombie.transform, 1.8f, 0.2f, 100);
    }

    static void BodyPart(string name, Transform zombie, float height, float radius, int damage)
    {
        // Each part is a child tagged Enemy at the given height, so it moves with the zombie.
        GameObject part = Obj(name, zombie, "Enemy", 0, height);
        part.AddComponent<SphereCollider>().radius = radius;
        part.AddComponent<Rigidbody>().useGravity = false;
        part.AddComponent<DmgToZombie>().dmg = damage;
    }

    static void End()
    {
        // The end scene holds only the EndScene and Exit2 behaviours.
        Obj("EndScene").AddComponent<EndScene>();
        Obj("Exit2").AddComponent<Exit2>();
    }
}
