// The engine's part that its scene files play: the Menu and Game scenes built in code, with the game's
// scripts joined as their fields and their GameObject.Find names require.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Set by each scene builder and printed by Player.Look.
    /// </summary>
    public static string current;
    // Every clickable gets a place of its own: world objects on one row, UI elements on another.
    static float worldX, uiX;

    /// <summary>
    /// Keys must match the names passed to SceneManager.LoadScene, since the engine looks the
    /// builder up by that name at the end of the frame.
    /// </summary>
    public static void Register()
    {
        Engine.scenes["Menu"] = Menu;
        Engine.scenes["Game"] = Game;
    }

    /// <summary>
    /// Creates a live object in the current scene. Passing RectTransform among the types makes it a
    /// UI object, and the parent is optional.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, params Type[] types)
    {
        GameObject g = new GameObject(name, types);
        if (parent) g.transform.parent = parent.transform;
        return g;
    }

    // A clickable world object: tagged, with a box collider.
    static T Thing<T>(string name, GameObject parent) where T : Component, new()
    {
        GameObject g = Obj(name, parent);
        // Look lists only objects with this tag.
        g.tag = "Interactable";
        // Each call moves 20 units further along y = 100. With a 10 by 10 box (5 either side of
        // the centre), neighbouring boxes never overlap, so a press at an object's position hits
        // only that object. The counter is not reset when a scene loads, so positions keep
        // growing.
        g.transform.position = new Vector3(worldX += 20, 100, 0);
        g.AddComponent<BoxCollider2D>().size = new Vector2(10, 10);
        return g.AddComponent<T>();
    }

    static Image Ui(string name, GameObject parent)
    {
        GameObject g = Obj(name, parent, typeof(RectTransform));
        // UI elements go on a separate row at y = 500 and are 10 by 10, so the engine's click test
        // finds exactly the element pressed.
        g.transform.position = new Vector3(uiX += 20, 500, 0);
        ((RectTransform)g.transform).sizeDelta = new Vector2(10, 10);
        return g.AddComponent<Image>();
    }

    static GameObject Btn(string name, GameObject parent, Action onClick)
    {
        Image image = Ui(name, parent);
        // The button gets the image made by Ui, so it is clickable wherever that image takes
        // raycasts.
        image.gameObject.AddComponent<Button>().onClick.AddListener(onClick);
        return image.gameObject;
    }

    static Audio Sound(string name, string clip, Audio.Type type)
    {
        GameObject g = Obj(name);
        // Resources.Load gives null when no file matches the path.
        g.AddComponent<AudioSource>().clip = Resources.Load<AudioClip>("Audio/" + clip);
        // The object names "SoundEffect" and "BGM" matter, because Player.Look finds both audio
        // sources by those names.
        Audio audio = g.AddComponent<Audio>();
        audio.type = type;
        return audio;
    }

    // The settings panel of both scenes: volume buttons, the two sliders that each Audio is given, Close.
    static GameObject Settings(Audio bgm, Audio sfx, Action close)
    {
        // A root object named SettingsPanel. Look reports it as up while it is active.
        GameObject panel = Obj("SettingsPanel");
        Btn("BGMUp", panel, bgm.IncreaseBGM);
        Btn("BGMDown", panel, bgm.DecreaseBGM);
        Btn("SFXUp", panel, sfx.IncreaseSFX);
        Btn("SFXDown", panel, sfx.DecreaseSFX);
        Slider bgmSlider = Ui("BGMSlider", panel).gameObject.AddComponent<Slider>();
        // The listener ignores the new value and calls the update method, which is given the
        // slider through the fields set below.
        bgmSlider.onValueChanged.AddListener(value => bgm.UpdateBGM());
        Slider sfxSlider = Ui("SFXSlider", panel).gameObject.AddComponent<Slider>();
        sfxSlider.onValueChanged.AddListener(value => sfx.UpdateSFX());
        // Both Audio components share the same pair of sliders, so each one can reach both.
        bgm.bgmSlider = sfx.bgmSlider = bgmSlider;
        bgm.sfxSlider = sfx.sfxSlider = sfxSlider;
        Btn("Close", panel, close);
        return panel;
    }

    static void Menu()
    {
        current = "Menu";
        Audio sfx = Sound("SoundEffect", "Typewriter", Audio.Type.sfx);
        // Only the menu's typewriter sound loops.
        sfx.GetComponent<AudioSource>().loop = true;
        Audio bgm = Sound("BGM", "Theme", Audio.Type.bgm);
        MenuButtonHandler menu = Obj("MenuButtonHandler").AddComponent<MenuButtonHandler>();
        menu.startButton = Btn("Start", null, menu.StartGame);
        menu.quitButton = Btn("Quit", null, menu.QuitGame);
        menu.settingsButton = Btn("Settings", null, menu.OpenSettings);
        menu.creditsButton = Btn("Credits", null, menu.OpenCredits);
        menu.easyButton = Btn("Easy", null, menu.Easy);
        menu.medButton = Btn("Medium", null, menu.Medium);
        menu.hardButton = Btn("Hard", null, menu.Hard);
        menu.backgroundImage = Ui("Background", null).gameObject;
        // Starts inactive, so GameObject.Find cannot see it until it is activated.
        menu.screen = Obj("Screen");
        menu.screen.SetActive(false);
        menu.typewriter = Obj("Typewriter");
        // A 10000-wide box centred at the origin holds every point within 5000 of it. So while the
        // typewriter is active, a press on a world point hits its MenuScene, unless a box created
        // later also holds that point.
        menu.typewriter.AddComponent<BoxCollider2D>().size = new Vector2(10000, 10000);
        MenuScene intro = menu.typewriter.AddComponent<MenuScene>();
        intro.speed = 0.05f;
        intro.blinkCursor = 4;
        // Player.Look prints this Text as the intro.
        GameObject textBox = Obj("TextBox", menu.typewriter);
        intro.textBox = textBox.AddComponent<Text>();
        textBox.AddComponent<BlinkingCursor>();
        textBox.AddComponent<Animator>();
        intro.blackScreen = Obj("BlackScreen", menu.typewriter);
        intro.blackScreen.AddComponent<Animator>();
        intro.image = Obj("Image", menu.typewriter);
        // Starts hidden, like Screen.
        intro.image.SetActive(false);
        menu.settings = Settings(bgm, sfx, menu.CloseSettings);
        menu.credits = Obj("CreditsPanel");
        Btn("Website", menu.credits, menu.OpenWebsite);
        Btn("Close", menu.credits, menu.CloseCredits);
        // The menu music starts as soon as the scene is built.
        bgm.GetComponent<AudioSource>().Play();
    }

    static void Game()
    {
        current = "Game";
        GameObject display = Obj("DisplayImage");
        display.AddComponent<SpriteRenderer>();
        display.AddComponent<DisplayImage>();
        Obj("Interactor").AddComponent<Interactor>();
        // An empty clip name, so the clip comes from whatever file, if any, matches the bare
        // folder path.
        Audio sfx = Sound("SoundEffect", "", Audio.Type.sfx);
        Audio bgm = Sound("BGM", "Theme", Audio.Type.bgm);
        AudioSource soundEffect = sfx.GetComponent<AudioSource>(), music = bgm.GetComponent<AudioSource>();
        GameState state = Obj("GameState").AddComponent<GameState>();
        state.winnerScreen = Obj("Winner");
        state.winnerScreen.AddComponent<Win>().bgm = music;
        // Both end screens start inactive, so Look lists them under "up" only once they are shown.
        state.winnerScreen.SetActive(false);
        state.loserScreen = Obj("Loser");
        state.loserScreen.AddComponent<Lose>().bgm = music;
        state.loserScreen.SetActive(false);
        GameObject bar = Obj("OxygenBar");
        bar.AddComponent<Slider>();
        OxygenBar oxygen = bar.AddComponent<OxygenBar>();
        oxygen.gameState = state;
        oxygen.redScreen = Obj("RedScreen");

        DisplayMessage messages = Obj("DisplayMessage").AddComponent<DisplayMessage>();
        // Taken out of the live scene before its components are added, so Find and the frame loop
        // never reach it, but Instantiate can copy it with the Text and Message below.
        messages.messagePrefab = Engine.Prefab(Obj("Message", null, typeof(RectTransform)));
        messages.messagePrefab.AddComponent<Text>();
        messages.messagePrefab.AddComponent<Message>();
        Inventory inventory = Obj("Inventory").AddComponent<Inventory>();
        // Shows the selected item without blocking clicks on what lies under it.
        Ui("DisplayItem", null).raycastTarget = false;
        GameObject slots = Obj("Slots");
        for (int i = 1; i <= 4; i++)
        {
            GameObject slot = Ui("Slot" + i, slots).gameObject;
            slot.AddComponent<Slot>();
            // Icon is the slot's first and only child, which is what Look's GetChild(0) reads.
            Ui("Icon", slot).raycastTarget = false;
        }

        ButtonHandler handler = Obj("ButtonHandler").AddComponent<ButtonHandler>();
        // Btn returns the GameObject, so the ButtonBehaviour ends up on the same object as the
        // Button.
        Btn("Left", null, handler.LeftArrowOnClick).AddComponent<ButtonBehaviour>().buttonType = ButtonBehaviour.ButtonType.ROOM_CHANGE;
        Btn("Right", null, handler.RightArrowOnClick).AddComponent<ButtonBehaviour>().buttonType = ButtonBehaviour.ButtonType.ROOM_CHANGE;
        Btn("Back", null, handler.BackArrowOnClick).AddComponent<ButtonBehaviour>().buttonType = ButtonBehaviour.ButtonType.BACK;
        Btn("Settings", null, handler.OpenSettings);
        handler.settings = Settings(bgm, sfx, handler.CloseSettings);
        // This button sits inside the settings panel, so it can be found and clicked only while
        // the panel is open.
        Btn("Menu", handler.settings, handler.BackToMenu);

        // The world: each view's objects under a group named after its sprite, shown by ObjectsManager.
        List<GameObject> views = new List<GameObject>();
        // Each view is a root object named after its sprite, and every view is collected for
        // ObjectsManager.
        GameObject View(string name)
        {
            views.Add(Obj(name));
            return views[views.Count - 1];
        }
        // The item's sprite name is its own name. Items that share a combineName, such as the two
        // halves of "Gold Key", belong together.
        PickUpItem Item(string name, GameObject view, Slot.ItemType type, string combineName = "")
        {
            PickUpItem item = Thing<PickUpItem>(name, view);
            item.spriteName = name;
            item.itemType = type;
            item.combineName = combineName;
            return item;
        }

        GameObject wall1 = View("wall1");
        // Nested under Window, so Look lists it as "Window/Pane".
        AddMessage pane = Thing<AddMessage>("Pane", Obj("Window", wall1));
        pane.message = "Only dark water out there";
        pane.soundEffect = soundEffect;
        Thing<LightSwitch>("LightSwitch", wall1);
        Exit hatch = Thing<Exit>("Hatch", wall1);
        hatch.winnerScreen = state.winnerScreen;
        hatch.inventory = inventory;
        hatch.soundEffect = soundEffect;
        hatch.displayMessage = messages;
        hatch.gameState = state;
        GameObject dark = View("LoWall1");
        // A second object named LightSwitch, in the dark view. A path such as
        // "LoWall1/LightSwitch" tells the two apart among active objects.
        Thing<LightSwitch>("LightSwitch", dark);
        // Its message holds the same digits as the solution of the LDrawerLocked keypad below.
        Thing<AddMessage>("Mark", dark).message = "Glowing numbers: 0451";

        GameObject wall2 = View("wall2");
        Item("Flashlight", wall2, Slot.ItemType.USEABLE);
        UselessItem lamp = Thing<UselessItem>("Lamp", wall2);
        lamp.gameObject.AddComponent<SpriteRenderer>();
        lamp.displayMessage = messages;
        lamp.soundEffect = soundEffect;
        Thing<ChangeView>("Seat", wall2).spriteName = "PilotRoom";
        GameObject pilotRoom = View("PilotRoom");
        foreach (string name in new[] { "RDrawer", "LDrawer" })
        {
            GameObject drawer = Obj(name, pilotRoom);
            // Every drawer has children named Open, Close and Inspect, so commands need the path,
            // as in "RDrawer/Open".
            Thing<Drawer>("Open", drawer).action = Drawer.Action.OPEN;
            Thing<Drawer>("Close", drawer).action = Drawer.Action.CLOSE;
            Thing<Drawer>("Inspect", drawer).action = Drawer.Action.INSPECT;
        }
        OpenableItem box = Thing<OpenableItem>("PilotRoomKey", pilotRoom);
        // This object takes two components with their own item names: OpenableItem names
        // "Screwdriver", and GiveItem gives "Key" and names "Glove".
        box.requiredItem = "Screwdriver";
        box.action = OpenableItem.Action.GIVE_ITEM;
        box.gameObject.AddComponent<SpriteRenderer>();
        GiveItem give = box.gameObject.AddComponent<GiveItem>();
        give.itemName = "Key";
        give.itemType = Slot.ItemType.USEABLE;
        give.requiredItem = "Glove";
        Item("Glove", View("RDrawerInside"), Slot.ItemType.USEABLE);
        // The drawer keypad gets no safe object, unlike the safe's keypad below.
        Keypad(View("LDrawerLocked"), "0451", null);
        Item("Note", View("LDrawerInside"), Slot.ItemType.DISPLAYABLE);

        GameObject wall3 = View("wall3");
        Door door = Thing<Door>("Door", wall3);
        door.spriteName = "Storage";
        // The Key handed out by the pilot room box is named here.
        door.unlockItem = "Key";
        Safe safe = Thing<Safe>("Safe", wall3);
        safe.spriteName = "Safe";
        Keypad(View("SafeLocked"), "7316", safe.gameObject);
        Item("Right Half", View("SafeUnlocked"), Slot.ItemType.USEABLE, "Gold Key");
        ChangeView vent = Thing<ChangeView>("Vent", View("wall4"));
        vent.spriteName = "Vent";
        // The vent view's ChangeView is given "Flashlight", the name of the item on wall2.
        vent.itemName = "Flashlight";
        Item("Screwdriver", View("Vent"), Slot.ItemType.USEABLE);
        GameObject storage = View("Storage");
        OpenableItem locker = Thing<OpenableItem>("Locker", storage);
        locker.action = OpenableItem.Action.CHANGE_VIEW;
        locker.gameObject.AddComponent<SpriteRenderer>();
        locker.gameObject.AddComponent<ChangeView>().spriteName = "Locker";
        // Its message holds the same digits as the Safe keypad's solution.
        Thing<AddMessage>("Scratch", storage).message = "Scratched into the metal: 7316";
        Item("Left Half", View("Locker"), Slot.ItemType.USEABLE, "Gold Key");

        // Gets every view in the order they were created.
        Obj("ObjectsManager").AddComponent<ObjectsManager>().ObjectsToManage = views.ToArray();
        music.Play();
    }

    /// <summary>
    /// Builds one keypad inside a view: a display with four Digit sprites, two lights, and twelve
    /// pressable keys (0 to 9, Back, Enter) that each point at the display. Key names repeat across
    /// keypads, so the view's name is needed in a path such as "SafeLocked/7".
    /// </summary>
    static void Keypad(GameObject view, string solution, GameObject safe)
    {
        KeypadDisplay display = Obj("Keypad", view).AddComponent<KeypadDisplay>();
        display.folderName = "Keypad";
        // 4 matches both the four Digit children and the length of both solutions.
        display.max = 4;
        display.solution = solution;
        display.safe = safe;
        for (int i = 1; i <= 4; i++) Obj("Digit" + i, display.gameObject).AddComponent<SpriteRenderer>();
        display.greenLight = Obj("GreenLight", view);
        display.redLight = Obj("RedLight", view);
        foreach (string key in "0 1 2 3 4 5 6 7 8 9 Back Enter".Split(' '))
        {
            PressButton button = Thing<PressButton>(key, view);
            button.inputDisplay = display.gameObject;
            button.max = 4;
        }
    }
}
