// The plainest working form of the game's prefabs (the Resources paths the scripts load and the
// prefabs the scenes refer to), built with the engine stand-in's API; art is blank placeholders.
// Clicks are persistent listeners, so Instantiate points them at the clone's components.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// Each entry pairs a Resources path with a builder rather than a built object, and a builder
    /// makes a new object tree every time it is called. The registration order only matters for the
    /// blank entries, which the named entries below do not overwrite.
    /// </summary>
    static void RegisterPrefabs()
    {
        // Blank takes the name and tag from the text after the last slash; with no slash,
        // LastIndexOf gives -1, so "Sparks" keeps its whole name. Paths containing "Menus/" become
        // RectTransform UI objects, and the rest become plain objects, so "uGUIMenus/LevelCrash"
        // gives a UI object named and tagged "LevelCrash".
        foreach (string path in new[] { "Sparks", "Single Joystick", "Effects/FX_Explosion_Rubble", "Props/wood_animation_for_boat_ 1",
            "uGUIMenus/LevelSelectionMenu", "uGUIMenus/StoreMenu", "uGUIMenus/EvolveMenu", "uGUIMenus/FamilyMenu",
            "uGUIMenus/LevelThankyou", "uGUIMenus/NoMoreAds", "uGUIMenus/Sucessfully Unlocked", "uGUIMenus/LevelCrash",
            "uGUIMenus/LevelSkip", "uGUIMenus/LevelOutOfCoins", "uGUIMenus/LevelOutOfFuel", "uGUIMenus/LevelUnlockEpisode",
            "uGUIMenus/UnlockAllLevels", "uGUIMenus/LockedLevelSkipCoinVideo", "uGUIMenus/ParkingAchieved", "uGUIMenus/AttackInstruction" })
            Blank(path);
        Resources.Register("Referrer", Referrer);
        Resources.Register("uGUIMenus/MainMenu", MainMenu);
        Resources.Register("uGUIMenus/PlayerSelectionMenu", PlayerSelectionMenu);
        Resources.Register("uGUIMenus/Loading", Loading);
        Resources.Register("uGUIMenus/LevelSettings", LevelSettings);
        Resources.Register("uGUIMenus/PauseMenu", PauseMenu);
        Resources.Register("uGUIMenus/LevelComplete", LevelComplete);
        Resources.Register("uGUIMenus/LevelFail", LevelFail);
        Resources.Register("uGUIMenus/RateUsConfirmation", RateUsConfirmation);
        Resources.Register("uGUIMenus/LevelRateUs", LevelRateUs);
        // Txt returns the Text on the child "Text" under a new "Points" UI root, so walking up to
        // its parent hands back the root as the prefab. The label starts empty.
        Resources.Register("Prefabs/Points", () => Txt("Text", Ui("Points")).transform.parent.gameObject);
        // Resources.Load sits inside this lambda, so it only runs when the builder is called, not
        // while RegisterPrefabs runs. That is why the "Prefabs/Explosion" entry, registered
        // further down, can be found by then.
        Resources.Register("Prefabs/MenuFireball", () => Ball("MenuFireball").AddComponent<FireballMainMenu>()
            .With("Explosion", Resources.Load("Prefabs/Explosion")).gameObject);
        for (int i = 0; i < Skins; i++)
        {
            // Each lambda needs its own copy of the index. If they captured i instead, every
            // builder would read it after the loop, when it equals Skins (3), and all of them
            // would name their ball "Fireball3" instead of Fireball0, Fireball1 and Fireball2.
            int skin = i;
            Resources.Register("Prefabs/Fireball" + skin, () =>
            {
                GameObject ball = Ball("Fireball" + skin);
                ball.AddComponent<Fireball>();
                // This is an empty child at the ball's origin, named so that it can be found by
                // name.
                Obj("BreakingEffectPosition", ball);
                return ball;
            });
        }
        // A foreach variable is fresh on each pass, so each lambda keeps its own effect name
        // without a copy. These effects do not loop (Fx defaults loop to false), and each one also
        // gets a Destroy component.
        foreach (string effect in new[] { "Explosion", "CarExplosion", "BreakingGround" })
            Resources.Register("Prefabs/" + effect, () => Fx(effect).AddComponent<Destroy>().gameObject);
    }

    /// <summary>A fireball: a flame effect with a collider and a body that gravity leaves alone.</summary>
    static GameObject Ball(string name)
    {
        GameObject ball = Fx(name, null, true);
        Box(ball, 0.6f, 0.6f, 0.6f);
        Body(ball, false, false);
        return ball;
    }

    static GameObject Referrer()
    {
        GameObject referrer = Obj("Referrer", null, "Referrer");
        referrer.AddComponent<ReferenceScript>().sprites = new[] { new Sprite("Sound_on"), new Sprite("Sound_off"), new Sprite("music_on"), new Sprite("music_off") };
        return referrer;
    }

    static GameObject MainMenu()
    {
        GameObject menu = Ui("MainMenu", null, "MainMenu");
        MainMenuListener listener = menu.AddComponent<MainMenuListener>();
        // All four buttons call the same BtnOnClick, and each passes its own name as the argument,
        // so the listener tells them apart by that string.
        foreach (string name in new[] { "btn_PlayMM", "btn_Settings", "btn_Facebook", "btn_Twitter" })
            Btn(name, menu, listener, "BtnOnClick", name);
        // The MenuManager is looked up when the builder runs. If none exists then, the target is
        // null, and Btn adds no listener, so the store button does nothing.
        Btn("btn_Store", menu, Object.FindObjectOfType<MenuManager>(), "OpenStore");
        listener.SelectionButtons = new Image[Skins];
        listener.normalStates = new Sprite[Skins];
        listener.pressedStates = new Sprite[Skins];
        listener.RobotTextures = new Texture[Skins];
        listener.DragonTextures = new Texture[Skins];
        // The five arrays run in parallel by index, while the asset names count from 1. For
        // example, i = 0 gives "btn_Skin1", the argument 0, "skin1_normal" and "robot_skin1".
        for (int i = 0; i < Skins; i++)
        {
            // Img has already put an Image on the button's object, so GetComponent returns that
            // same Image.
            listener.SelectionButtons[i] = Btn("btn_Skin" + (i + 1), menu, listener, "OnSelectionButtonPress", i).GetComponent<Image>();
            listener.normalStates[i] = new Sprite("skin" + (i + 1) + "_normal");
            listener.pressedStates[i] = new Sprite("skin" + (i + 1) + "_pressed");
            listener.RobotTextures[i] = new Texture("robot_skin" + (i + 1));
            listener.DragonTextures[i] = new Texture("dragon_skin" + (i + 1));
        }
        listener.robotMaterial = robotMaterial;
        listener.dragonMaterial = dragonMaterial;
        return menu;
    }

    static GameObject PlayerSelectionMenu()
    {
        GameObject menu = Ui("PlayerSelectionMenu", null, "PlayerSelectionMenu");
        foreach (string name in new[] { "btn_Play", "btn_Back" })
        {
            Button button = Btn(name, menu);
            // Each button gets its own OnClickHandlerScript, and the button's own GameObject is
            // passed to OnClick on a click.
            On<OnClickHandlerScript>(button, "OnClick", button.gameObject);
        }
        return menu;
    }

    static GameObject Loading()
    {
        GameObject loading = Ui("Loading", null, "Loading");
        LoadingScreen screen = loading.AddComponent<LoadingScreen>();
        screen.loadingProgressBar = Img("ProgressBar", loading);
        screen.loadingTextLabel = Txt("Progress", loading);
        return loading;
    }

    static GameObject LevelSettings()
    {
        GameObject settings = Ui("LevelSettings", null, "LevelSettings");
        // On adds a separate LevelSettingsListener to each control, so this menu ends up with five
        // listeners, not one shared listener. Only the sound and music toggles are tagged.
        On<LevelSettingsListener>(Tgl("SoundToggle", settings, "btnSound"), "BtnOnClick");
        On<LevelSettingsListener>(Tgl("MusicToggle", settings, "btnMusic"), "BtnOnClick");
        On<LevelSettingsListener>(Tgl("RecordingToggle", settings), "BtnOnClick");
        On<LevelSettingsListener>(Btn("btn_Cancel", settings), "BtnOnClick");
        On<LevelSettingsListener>(Btn("btn_Privacy", settings), "privacyPolicy");
        return settings;
    }

    static GameObject PauseMenu()
    {
        GameObject pause = Ui("PauseMenu", null, "LevelExit");
        // The back key resumes through the first LevelExitListener under the root: the root's own.
        pause.AddComponent<LevelExitListener>();
        // Each button's listener sits on a child of the root, and is added after the root's own
        // listener.
        foreach (string name in new[] { "btn_Resume", "btn_Restart", "btn_Home" })
            On<LevelExitListener>(Btn(name, pause), "BtnOnClick");
        return pause;
    }

    static GameObject LevelComplete()
    {
        GameObject screen = Ui("LevelComplete", null, "LevelComplete");
        LevelCompleteListener listener = screen.AddComponent<LevelCompleteListener>();
        // Next, Home and Retry are kept on the listener, while Close is only wired. The result
        // screen for failure keeps none of its buttons.
        listener.btnNext = Btn("btn_Next", screen, listener, "onNextBtnClick");
        listener.btn_Home = Btn("btn_Home", screen, listener, "onHomeBtnClick");
        listener.btn_retry = Btn("btn_Retry", screen, listener, "onRetryBtnClick");
        Btn("btn_Close", screen, listener, "onCloseBtnClick");
        // Off returns the object it deactivates, so all three stars are stored hidden.
        listener.Star1 = Off(Img("Star1", screen).gameObject);
        listener.Star2 = Off(Img("Star2", screen).gameObject);
        listener.Star3 = Off(Img("Star3", screen).gameObject);
        // The out argument fills listener.promotionImage directly while the panel is built.
        // Promotion types the listener as Object, so a listener passed to it needs a public
        // OnPromotionButtonClick.
        listener.promotionPanel = Promotion(screen, listener, out listener.promotionImage);
        return screen;
    }

    static GameObject LevelFail()
    {
        GameObject screen = Ui("LevelFail", null, "LevelFail");
        LevelFailListener listener = screen.AddComponent<LevelFailListener>();
        Btn("btn_Home", screen, listener, "onHomeBtnClick");
        Btn("btn_Retry", screen, listener, "onRetryBtnClick");
        Btn("btn_Skip", screen, listener, "onSkipBtnClick");
        Btn("btn_Close", screen, listener, "onCloseBtnClick");
        listener.promotionPanel = Promotion(screen, listener, out listener.promotionImage);
        return screen;
    }

    /// <summary>The cross-promotion panel of the result screens: its image is the button.</summary>
    static GameObject Promotion(GameObject screen, Object listener, out Image image)
    {
        // The panel is a child of the result screen and carries ITweenMagic. Its button is a child
        // of the panel, and the button's Image is what comes back through image.
        GameObject panel = Ui("PromotionPanel", screen);
        panel.AddComponent<ITweenMagic>();
        image = Btn("btn_Promotion", panel, listener, "OnPromotionButtonClick").GetComponent<Image>();
        return panel;
    }

    static GameObject RateUsConfirmation()
    {
        GameObject dialog = Ui("RateUsConfirmation", null, "RateUsConfirmation");
        RateUsConfirmationListener listener = dialog.AddComponent<RateUsConfirmationListener>();
        Btn("btn_Yes", dialog, listener, "onBtnYes");
        Btn("btn_No", dialog, listener, "onBtnNo");
        return dialog;
    }

    static GameObject LevelRateUs()
    {
        GameObject rateUs = Ui("LevelRateUs", null, "RateUs");
        GameObject stars = Ui("StarsPanel", rateUs, "StarsPanel");
        // The five toggles, Image1 to Image5, are all switched off. They are separate objects from
        // the Star1 to Star5 buttons below.
        for (int i = 1; i <= 5; i++)
            Tgl("Image" + i, stars).isOn = false;
        // Each button gets its own LevelRateUsListener, and each passes its own name to
        // BtnOnClick.
        foreach (string name in new[] { "btn_Never", "btn_Later", "btn_Cancel", "btn_Review", "Star1", "Star2", "Star3", "Star4", "Star5" })
            On<LevelRateUsListener>(Btn(name, rateUs), "BtnOnClick", name);
        return rateUs;
    }
}
