// The plainest working form of the game's menu scene "MenuScene", built with the engine stand-in's
// API; art is blank placeholders.
using UnityEngine;

public static partial class Scenes
{
    static void MenuScene()
    {
        // The managers' object is persistent (GameManager.Awake), so it is made on the first load only.
        if (!Object.FindObjectOfType<GameManager>())
            Managers();

        GameObject camera = Obj("Main Camera", null, "MainCamera", 0, 4, -14);
        camera.AddComponent<Camera>();
        GameObject fadingImage = Off(Img("FadingImage", Ui("FadeCanvas")).gameObject);
        Obj("FaddingMenu").AddComponent<FaddingMenu>().FadingImage = fadingImage;
        Obj("SwitchScene").AddComponent<SwitchScene>();

        // The intro: the dragon climbs, throws a fireball at the helicopter, breathes fire and turns
        // into the robot, the camera cutting between six views under fades.
        GameObject helicopter = Obj("Helicopter", null, "Heli", 0, 18, 70);
        Box(helicopter, 4, 3, 8);
        Body(helicopter, true);
        helicopter.AddComponent<HelicopterMovementMainMenuAI>();

        GameObject dragon = Obj("MenuDragon");
        DragonControllerMainMenuAI ai = dragon.AddComponent<DragonControllerMainMenuAI>();
        ai.HelicopterModel = Body(dragon);
        ai.HelicopterSound = dragon.AddComponent<AudioSource>();
        ai.fireBalls = new[] { (GameObject)Resources.Load("Prefabs/MenuFireball") };
        ai.fireBreath = FireBreaths(dragon);
        ai.fireBallInstantiationPoint = Obj("FireBallPoint", dragon, null, 0, 1, 3).transform;
        ai.fireBallTarget = helicopter.transform;
        DragonAnimator(dragon);

        GameObject transformation = Off(Obj("TransformationObject"));
        Anim(transformation).AddState("DragonToRobot", 3f, Ev(2.5f, "DragonToRobotAnimationEvent"), Ev(2.8f, "MoveCameraDown"));
        transformation.AddComponent<EmptyAnimEvents>().dragonMainMenuAI = dragon;

        GameObject views = Obj("CameraViews");
        Transform[] cameraViews = new Transform[6];
        float[,] at = { { 0, 3, -12 }, { 12, 6, 5 }, { -10, 12, 20 }, { 8, 20, 30 }, { -6, 4, -8 }, { 0, 2, -10 } };
        for (int i = 0; i < 6; i++)
        {
            cameraViews[i] = Obj("View" + i, views, null, at[i, 0], at[i, 1], at[i, 2]).transform;
            cameraViews[i].LookAt(new Vector3(0, at[i, 1] > 10 ? 15 : 1, 20));
        }
        MainMenuSeqeunce sequence = Obj("MainMenuSequence").AddComponent<MainMenuSeqeunce>();
        sequence.cameraViews = cameraViews;
        sequence.camera = camera.transform;
        sequence.TransformationObject = transformation;
        sequence.menuDragon = dragon;
        sequence.faddingImage = fadingImage;
    }

    /// <summary>The persistent managers: game state, menus, pop-ups, sound, ads and analytics.</summary>
    static void Managers()
    {
        GameObject managers = Obj("GameManager");
        managers.AddComponent<GameManager>();
        managers.AddComponent<MenuManager>().MenusArray = new[] {
            (GameObject)Resources.Load("uGUIMenus/MainMenu"),
            (GameObject)Resources.Load("uGUIMenus/PlayerSelectionMenu"),
            (GameObject)Resources.Load("uGUIMenus/Loading") };
        managers.AddComponent<SubMenuManager>();
        SoundManager sound = Clips(managers.AddComponent<SoundManager>());
        foreach (string source in new[] { "sfxAudioSource", "bgmAudioSource", "envAudioSource" })
            sound.With(source, managers.AddComponent<AudioSource>());
        sound.policeCarAudioSource = managers.AddComponent<AudioSource>();
        sound.isDualAudio = true;
        managers.AddComponent<AdsManager>();
        managers.AddComponent<TapdaqManager>();
        managers.AddComponent<GAManager>();
    }

    /// <summary>A dragon's animator: its FireBall and FireBreath states send the weapon's animation events.</summary>
    static RuntimeAnimatorController DragonAnimator(GameObject dragon)
    {
        RuntimeAnimatorController controller = Anim(dragon);
        controller.AddState("FireBall", 1f, Ev(0.5f, "FireBallAnimationEvent"));
        controller.AddState("FireBreath", 3f, Ev(0.3f, "FireBreathEnableAnimationEvent"), Ev(2.5f, "FireBreathDisableAnimationEvent"));
        return controller;
    }

    /// <summary>One inactive fire breath per skin, each a looping particle effect with a child effect.</summary>
    static GameObject[] FireBreaths(GameObject dragon)
    {
        GameObject[] breaths = new GameObject[Skins];
        for (int i = 0; i < Skins; i++)
        {
            breaths[i] = Off(Fx("FireBreath" + i, dragon, true));
            breaths[i].transform.localPosition = new Vector3(0, 1, 2);
            Fx("Flames", breaths[i], true);
        }
        return breaths;
    }
}
