using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

// The engine's stand-in is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each job played as a player plays it, through the example's scenes and mouse.</summary>
public class GameTests
{
    public GameTests()
    {
        // The game's statics outlive scenes, as in the engine; each test starts from a new run's values.
        GameState.totalTime = 600f;
        // BGM starts at 0.05, so one BGMUp reads 0.1 and three BGMDown clicks end at the floor of
        // 0.
        Audio.bgmVolume = 0.05f;
        Audio.sfxVolume = 0.5f;
        Player.quit = false;
    }

    /// <summary>
    /// Fails at the first name Player.Click rejects, so a sequence stops where the expected object
    /// is no longer clickable.
    /// </summary>
    static void Play(params string[] clicks)
    {
        foreach (string name in clicks) Assert.True(Player.Click(name), "no " + name + " to click");
    }

    /// <summary>
    /// True when a GameObject of that name is found.
    /// </summary>
    static bool Up(string name) { return GameObject.Find(name); }
    static string View() { return GameObject.Find("DisplayImage").GetComponent<SpriteRenderer>().sprite.name; }
    static float Volume(string source) { return GameObject.Find(source).GetComponent<AudioSource>().volume; }
    static Color Tint(string name) { return GameObject.Find(name).GetComponent<Image>().color; }

    static string[] Slots()
    {
        // Each slot's first child carries the item image, and an empty slot shows the sprite
        // EmptySlot. The asserted positions line up with Slot1 to Slot4 as the tests click them.
        return Object.FindObjectsOfType<Slot>().Select(slot => slot.transform.GetChild(0).GetComponent<Image>().sprite.name).ToArray();
    }

    /// <summary>From the bottom of the screen up: the newest first.</summary>
    static string[] Messages()
    {
        return Object.FindObjectsOfType<Message>().OrderBy(m => m.transform.localPosition.y).Select(m => m.GetComponent<Text>().text).ToArray();
    }

    /// <summary>
    /// Indexes the first message, so it throws when no message is up.
    /// </summary>
    static string Said() { return Messages()[0]; }

    [Fact]
    public void StartTypesTheIntroFasterWhileHeldThenLoadsTheGame()
    {
        Player.Load("Menu");
        Play("Start");
        Assert.False(Up("Start"));
        Assert.True(Up("Typewriter"));
        Player.Wait(1.2f);
        Player.Press("Typewriter");
        Player.Wait(7);
        Player.Release();
        // Unheld, the first passage would take about twelve seconds.
        Assert.Contains("...an ABANDONED SUBMARINE!", Object.FindObjectsOfType<MenuScene>()[0].textBox.text);
        // After the twenty-five extra seconds, the intro has ended and the Game scene opens on
        // wall1.
        Player.Wait(25);
        Assert.Equal("Game", Scenes.current);
        Assert.Equal("wall1", View());
    }

    [Fact]
    public void DifficultySetsTheOxygenTimeAndBlackensItsButton()
    {
        Player.Load("Menu");
        // Each button is pressed after another one, so every pass checks that the chosen button's
        // red drops to 0 while the other two go back to 1.
        foreach ((string button, float seconds) in new[] { ("Hard", 23f), ("Easy", 600f), ("Medium", 120f) })
        {
            Play(button);
            foreach (string other in new[] { "Easy", "Medium", "Hard" })
                Assert.Equal(other == button ? 0f : 1f, Tint(other).r);
            Assert.Equal(seconds, GameState.totalTime);
        }
        // Medium was chosen last, so the Game scene starts timeLeft at 120 seconds, compared at
        // zero decimal places.
        Player.Load("Game");
        Assert.Equal(120f, GameState.timeLeft, 0);
    }

    [Fact]
    public void VolumeStepsWithinBoundsAndReachesEverySourceInTheNextScene()
    {
        Player.Load("Menu");
        Play("Settings", "BGMUp");
        Assert.Equal(0.1f, Volume("BGM"), 3);
        Play("BGMDown", "BGMDown", "BGMDown");
        Assert.Equal(0f, Volume("BGM"));
        // Eleven SFXUp clicks from 0.5 must read exactly 1, so the volume stops at its upper
        // bound.
        for (int i = 0; i < 11; i++) Play("SFXUp");
        Assert.Equal(1f, Volume("SoundEffect"));
        // Dragging the slider sets BGM to 0.3. Both volumes then carry into the Game scene, whose
        // settings slider opens at 0.3.
        Assert.True(Player.Drag("BGMSlider", 0.3f));
        Assert.Equal(0.3f, Volume("BGM"), 3);
        Player.Load("Game");
        Assert.Equal(0.3f, Volume("BGM"), 3);
        Assert.Equal(1f, Volume("SoundEffect"));
        Play("Settings");
        Assert.Equal(0.3f, GameObject.Find("BGMSlider").GetComponent<Slider>().value, 3);
    }

    [Fact]
    public void MenuOverlaysCoverTheirButtonsAndQuitEnds()
    {
        Player.Load("Menu");
        // The open settings panel covers Start, so clicking Start begins no intro.
        Play("Settings", "Start");
        Assert.True(Up("SettingsPanel"));
        Assert.False(Up("Typewriter"));
        // With the credits panel open, Quit lies beneath it and does not end the game.
        Play("Close", "Credits", "Quit");
        Assert.False(Up("SettingsPanel"));
        Assert.False(Player.quit);
        TextWriter console = Console.Out;
        // Website prints its address to the console, so the test captures Console output to find
        // it.
        StringWriter printed = new StringWriter();
        Console.SetOut(printed);
        Play("Website");
        Console.SetOut(console);
        Assert.Contains("https://portfolio.example/", printed.ToString());
        Play("Close", "Quit");
        Assert.False(Up("CreditsPanel"));
        Assert.True(Player.quit);
    }

    [Fact]
    public void ArrowsTurnRoundTheWallsAndBackLeavesCloseUps()
    {
        Player.Load("Game");
        Assert.Equal("wall1", View());
        // Left from wall1 wraps round to wall4. The Seat click fails while wall1 is shown.
        Play("Left");
        Assert.Equal("wall4", View());
        Play("Right");
        Assert.Equal("wall1", View());
        Assert.False(Player.Click("Seat"));
        Play("Right", "Seat", "Left");
        Assert.Equal("PilotRoom", View());
        Play("RDrawer/Open", "RDrawer/Inspect");
        Assert.Equal("RDrawerInside", View());
        // Back leaves one level at a time: from the drawer's inside to PilotRoom, then from
        // PilotRoom to wall2.
        Play("Back");
        Assert.Equal("PilotRoom", View());
        Play("Back");
        Assert.Equal("wall2", View());
    }

    [Fact]
    public void MessagesStackAndGoAfterThreeSeconds()
    {
        Player.Load("Game");
        Play("Pane");
        Player.Wait(1);
        Play("Right", "Lamp");
        Assert.Equal(new[] { "Nothing happened", "Only dark water out there" }, Messages());
        // Worked timing: Pane's message came at 0 s and Lamp's at 1 s. At 3.1 s only Lamp's
        // remains, and at 4.6 s both are past their three seconds.
        Player.Wait(2.1f);
        Assert.Equal(new[] { "Nothing happened" }, Messages());
        Player.Wait(1.5f);
        Assert.Empty(Messages());
    }

    [Fact]
    public void PickUpsFillTheFirstEmptySlotAndSlotsSelectOrDisplay()
    {
        Player.Load("Game");
        // 0451 opens the left drawer's keypad. The 1.1 s wait lets the drawer open before Note is
        // taken.
        Play("Right", "Flashlight", "Seat", "LDrawer/Open", "0", "4", "5", "1");
        Player.Wait(1.1f);
        Play("Note");
        Assert.Equal(new[] { "Flashlight", "Note", "EmptySlot", "EmptySlot" }, Slots());
        // Once picked up, the note is no longer there to click.
        Assert.False(Player.Click("Note"));
        Play("Slot1");
        // Clicking the flashlight's slot tints it 0.6 red. Clicking the note's slot clears that
        // tint and shows the note on DisplayItem, and clicking an empty slot hides DisplayItem.
        Assert.Equal(0.6f, Tint("Slot1").r);
        Play("Slot2");
        Assert.Equal(1f, Tint("Slot1").r);
        Assert.Equal("Note", GameObject.Find("DisplayItem").GetComponent<Image>().sprite.name);
        Play("Slot3");
        Assert.False(Up("DisplayItem"));
    }

    [Fact]
    public void ItemsOpenWhatNeedsThemAndTheLightSwitchDarkensTheWalls()
    {
        Player.Load("Game");
        Play("Left", "Vent");
        // With no flashlight selected the vent reports darkness. With the glove selected it does
        // nothing, and with the flashlight it gives the screwdriver.
        Assert.Equal("I can't see anything, it's too dark", Said());
        Play("Right", "Right", "Lamp");
        Assert.Equal("Nothing happened", Said());
        Assert.True(GameObject.Find("Lamp").GetComponent<SpriteRenderer>().enabled);
        Play("Flashlight", "Seat", "PilotRoomKey");
        Assert.Equal("It's stuck! I can't open it with my hand", Said());
        Play("RDrawer/Open", "RDrawer/Inspect", "Glove", "Back", "Back", "Left", "Left", "Slot2", "Vent");
        Assert.Equal("Nothing happened", Said());
        Play("Slot1", "Vent", "Screwdriver", "Back", "Right", "Right", "Seat", "Slot3", "PilotRoomKey", "PilotRoomKey");
        // With the screwdriver selected, the key stays stuck until the glove is used.
        Assert.Equal("I need to find a glove first", Said());
        Play("Slot2", "PilotRoomKey");
        // Using the glove empties the glove's slot, and the key ends up in the third slot, where
        // the screwdriver was.
        Assert.Equal(new[] { "Flashlight", "EmptySlot", "Key", "EmptySlot" }, Slots());
        Play("PilotRoomKey");
        Assert.Equal("Nothing to find here", Said());
        // One LightSwitch click shows wall2 dark, as LoWall2. The test clicks the switch again
        // before going to the door.
        Play("Back", "Left", "LightSwitch", "Right");
        Assert.Equal("LoWall2", View());
        Play("Left", "LightSwitch", "Right", "Right", "Door");
        Assert.Equal("I need a key to unlock it", Said());
        Play("Slot3", "Door");
        // One second after the key is used, the door shows Storage, and the key's slot is left
        // empty.
        Player.Wait(1.1f);
        Assert.Equal("Storage", View());
        Assert.Equal("EmptySlot", Slots()[2]);
        Play("Locker", "Locker");
        Assert.Equal("Locker", View());
        Play("Back", "Door");
        Assert.Equal("Storage", View());

        // With every slot full, giving the glove does nothing: it stays.
        Player.Load("Game");
        Play("Right", "Flashlight", "Right", "Right", "Slot1", "Vent", "Screwdriver", "Back", "Right", "Right", "Seat",
            "RDrawer/Open", "RDrawer/Inspect", "Glove", "Back", "LDrawer/Open", "0", "4", "5", "1");
        Player.Wait(1.1f);
        // 7316 opens the safe, and its Right Half fills the fourth and last slot.
        Play("Note", "Back", "Slot2", "PilotRoomKey", "Back", "Right", "Safe", "7", "3", "1", "6");
        Player.Wait(1.1f);
        Play("Right Half", "Back", "Left", "Seat", "Slot3", "PilotRoomKey");
        Assert.Equal(new[] { "Flashlight", "Right Half", "Glove", "Note" }, Slots());
    }

    [Fact]
    public void DrawersOpenAndCloseAndTheLeftOneWaitsForItsKeypad()
    {
        Player.Load("Game");
        Play("Right", "Seat", "RDrawer/Open");
        // Opening a drawer hides its Open button and shows Inspect, and closing it does the
        // reverse.
        Assert.False(Up("RDrawer/Open"));
        Play("RDrawer/Inspect");
        Assert.Equal("RDrawerInside", View());
        Play("Back", "RDrawer/Close");
        Assert.True(Up("RDrawer/Open"));
        Assert.False(Up("RDrawer/Inspect"));
        Play("LDrawer/Open");
        // The left drawer shows LDrawerLocked, and Inspect appears only once 0451 has been
        // entered.
        Assert.Equal("LDrawerLocked", View());
        Play("Back");
        Assert.False(Up("LDrawer/Inspect"));
        Play("LDrawer/Open", "0", "4", "5", "1");
        Player.Wait(1.1f);
        Play("Back", "LDrawer/Open");
        Assert.True(Up("LDrawer/Inspect"));
    }

    static string[] Digits()
    {
        // Reads the sprite name of each of Keypad's children, one per digit position. An unfilled
        // position shows EmptySlot.
        return GameObject.Find("Keypad").transform.Cast<Transform>().Select(digit => digit.GetComponent<SpriteRenderer>().sprite.name).ToArray();
    }

    [Fact]
    public void KeypadsCheckTheFourthDigitAndOpenTheSafe()
    {
        Player.Load("Game");
        Play("Right", "Right", "Safe", "7", "3", "SafeLocked/Back");
        Assert.Equal(new[] { "7", "EmptySlot", "EmptySlot", "EmptySlot" }, Digits());
        // The kept 7 plus three more digits make four. 7123 is wrong, so by 0.3 s the red light is
        // up and the digits are cleared, and a second later the light is out.
        Play("1", "2", "3");
        Player.Wait(0.3f);
        Assert.True(Up("RedLight"));
        Assert.Equal(new[] { "EmptySlot", "EmptySlot", "EmptySlot", "EmptySlot" }, Digits());
        Player.Wait(1);
        Assert.False(Up("RedLight"));
        Play("7", "3", "1", "6");
        // The right code lights green at once and shows the open safe after 1.1 s. Reopening the
        // safe later goes straight to SafeUnlocked.
        Assert.True(Up("GreenLight"));
        Player.Wait(1.1f);
        Assert.Equal("SafeUnlocked", View());
        Play("Back", "Safe");
        Assert.Equal("SafeUnlocked", View());
    }

    [Fact]
    public void OxygenRunsOutToTheLoserScreenThenTheMenu()
    {
        Player.Load("Menu");
        Play("Hard");
        Player.Load("Game");
        Player.Wait(11.5f);
        // Hard gives 23 s, so at 11.5 s the bar reads 11.5/23 = 0.5. By 20.5 s the red screen is
        // up, and by 23.5 s the loser screen is.
        Assert.Equal(0.5f, GameObject.Find("OxygenBar").GetComponent<Slider>().value, 1);
        Assert.False(Up("RedScreen"));
        Player.Wait(9);
        Assert.True(Up("RedScreen"));
        Player.Wait(3);
        Assert.True(Up("Loser"));
        // Once the game is lost, clicking Pane shows no message. 9.2 s later the Menu scene loads.
        Play("Pane");
        Assert.Empty(Messages());
        Player.Wait(9.2f);
        Assert.Equal("Menu", Scenes.current);
    }

    [Fact]
    public void TheGoldKeyFromBothHalvesOpensTheHatch()
    {
        Player.Load("Game");
        Play("Hatch");
        Assert.Equal(new[] { "This looks like the only exit...", "It's locked" }, Messages());
        Assert.False(Up("Winner"));
        Play("Right", "Flashlight", "Right", "Right", "Slot1", "Vent", "Screwdriver", "Back", "Right", "Right", "Seat",
            "RDrawer/Open", "RDrawer/Inspect", "Glove", "Back", "Slot2", "PilotRoomKey", "Slot3", "PilotRoomKey",
            "Back", "Right", "Slot2", "Door");
        Player.Wait(1.1f);
        Play("Locker", "Locker", "Left Half", "Back", "Safe", "7", "3", "1", "6");
        Player.Wait(1.1f);
        // Selecting the two halves one after the other combines them into Gold Key in the third
        // slot.
        Play("Right Half", "Slot2", "Slot3");
        Assert.Equal(new[] { "Flashlight", "EmptySlot", "Gold Key", "EmptySlot" }, Slots());
        Play("Back", "Right", "Right", "Hatch");
        // The hatch opens to Winner, and 9.2 s later the Menu scene loads, as it does after
        // losing.
        Assert.True(Up("Winner"));
        Player.Wait(9.2f);
        Assert.Equal("Menu", Scenes.current);
    }

    [Fact]
    public void InGameSettingsStopTheRoomUntilClosedAndLeadToTheMenu()
    {
        Player.Load("Game");
        // While settings are open, Right and Pane don't reach the room: the view stays wall1 and
        // no message appears.
        Play("Settings", "Right", "Pane");
        Assert.Equal("wall1", View());
        Assert.Empty(Messages());
        Play("Close", "Right");
        Assert.Equal("wall2", View());
        Play("Settings", "Menu");
        Assert.Equal("Menu", Scenes.current);
    }
}
