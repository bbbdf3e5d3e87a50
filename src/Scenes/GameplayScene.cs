// The plainest working form of the game's level scene "Gameplay", built with the engine stand-in's
// API; art is blank placeholders. The player starts at the origin facing +z (every level's start
// point); the camera looks at the player from 10 units behind and 5 above, so a tap at the middle
// of the screen hits the ground near the player, and the police car, 10 units ahead, is the only
// target within the fireball's 10-unit pick radius: the others stand 16 to 45 units round the
// start, off straight ahead.
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;

public static partial class Scenes
{
    static void Gameplay()
    {
        Box(Obj("Ground", null, "Ground"), 400, 1, 400, -0.5f);
        Box(Obj("Road", null, "Road"), 10, 0.1f, 400, -0.05f);
        Box(Obj("Building", null, "Building", -40, 0, 40), 12, 20, 12, 10);

        // The player's two forms; the dragon is off at start.
        GameObject robot = Player("Robot", robotMaterial);
        robot.AddComponent<CapsuleCollider>().center = new Vector3(0, 1, 0);
        RobotController robotController = robot.AddComponent<RobotController>();
        RuntimeAnimatorController robotAnimator = Anim(robot);
        robotAnimator.AddState("getHit", 0.5f).behaviours.Add(new Hit());
        robotAnimator.AddState("jump", 1f, Ev(0.8f, "StompAnimationEvent")).behaviours.Add(new JumpAndLand());
        robotAnimator.AddState("Kick", 0.8f, Ev(0.3f, "PunchAnimationEvent")).behaviours.Add(new Kick());
        robotAnimator.AddState("win", 2f);
        // The rocket hits around this point ahead of the robot.
        GameObject rocketPoint = Obj("RocketPoint", robot, null, 0, 1, 6);
        GameObject trigger = Obj("TutorialTrigger", robot);
        trigger.layer = PlayerLayer;
        Box(trigger, 12, 4, 12, 2.1f, true);
        trigger.AddComponent<TutorialTrigger>();

        GameObject dragon = Off(Player("Dragon", dragonMaterial));
        CapsuleCollider capsule = dragon.AddComponent<CapsuleCollider>();
        capsule.center = new Vector3(0, 1, 0);
        capsule.radius = 1;
        DragonController flight = dragon.AddComponent<DragonController>();
        flight.HelicopterModel = dragon.GetComponent<Rigidbody>();
        flight.HelicopterModel.drag = 1; // damping that stops the turn within a second or two of letting go
        flight.HelicopterModel.angularDrag = 3;
        flight.HelicopterSound = dragon.AddComponent<AudioSource>();
        flight._capsuleCollider = capsule;
        flight.IsOnGround = false; // it appears in the air, 3 units over the robot
        DragonWeopenController weapon = dragon.AddComponent<DragonWeopenController>();
        weapon.fireBreath = FireBreaths(dragon);
        weapon.fireBalls = new GameObject[Skins];
        for (int i = 0; i < Skins; i++)
            weapon.fireBalls[i] = (GameObject)Resources.Load("Prefabs/Fireball" + i);
        weapon.fireBallInstantiationPoint = Obj("FireBallPoint", dragon, null, 0, 1, 3).transform;
        weapon._layerMask = ~(1 << PlayerLayer);
        DragonAnimator(dragon);

        GameObject morph = Off(Obj("TransformationObject"));
        morph.AddComponent<FS_ShadowSimple>();
        Anim(morph).AddState("DragonToRobot", 1f);
        GameObject transformation = Obj("TransformationController");
        transformation.AddComponent<TransformationController>().TransformationObject = morph;

        // The camera follows a point that FollowTarget keeps on the current form.
        GameObject cameraTarget = Obj("CameraTarget");
        cameraTarget.AddComponent<FollowTarget>();
        GameObject camera = Obj("Main Camera", null, "MainCamera", 0, 5, -10);
        camera.transform.LookAt(Vector3.zero);
        camera.AddComponent<Camera>();
        SmoothFollow follow = camera.AddComponent<SmoothFollow>();
        follow.target = cameraTarget.transform;

        // Targets of every kind the code scores (names as in Constants.PropsAndPoints), repeated on
        // circles round the start within a short walk or flight, those a fireball picks more than its
        // pick radius apart; together they give every level more points than its target.
        GameObject policeCars = Obj("PoliceCars");
        GameObject policePath = Obj("PolicePath");
        Obj("Waypoint1", policePath, null, 0, 0.75f, 8.5f);
        Obj("Waypoint2", policePath, null, 0, 0.75f, 11.5f);
        Car("PoliceCar", policeCars, "PoliceCar", 0, 10, policePath);
        // Traffic drives round a square 32 units out, a car on each of three sides. TrafficAI heads
        // for a path's first waypoint first, so each car's path starts at the corner ahead of it.
        string[] traffic = { "Taxi", "Sedan", "Bus" };
        for (int i = 0; i < 3; i++)
        {
            GameObject path = Obj(traffic[i] + "Path");
            for (int k = 0; k < 4; k++)
                Obj("Waypoint" + k, path, null, Around(i + k, 4, 45).x, 0.75f, Around(i + k, 4, 45).z);
            Vector3 start = (Around(i + 3, 4, 45) + Around(i, 4, 45)) / 2;
            Car(traffic[i], null, "TrafficCar", start.x, start.z, path);
        }
        string[] props = { "Bench", "Dustbin", "StreetLight", "Barrel" };
        for (int i = 0; i < 8; i++)
        {
            GameObject prop = Obj(props[i % 4], null, "Props", Around(i, 8, 22).x, 0.5f, Around(i, 8, 22).z);
            Box(prop, 2, 1, 1);
            prop.AddComponent<ObjectProperties>();
        }
        for (int i = 0; i < 6; i++)
        {
            GameObject helicopter = Obj("Helicopter", null, "Heli", Around(i, 6, 30).x, 16, Around(i, 6, 30).z);
            Box(helicopter, 4, 3, 8);
            Body(helicopter, true);
            helicopter.AddComponent<HelicopterMovement>();
        }
        GameObject npcs = Off(Obj("NPCs"));
        for (int i = 0; i < 4; i++)
        {
            GameObject npc = Character("NPC", npcs, "NPC", Around(i, 4, 24).x, Around(i, 4, 24).z);
            npc.AddComponent<ObjectProperties>();
            npc.AddComponent<NPCAttackController>();
            // The range it runs at the player in, tagged Enemy for the tutorial's chase popup. Like the
            // enemy robot's attack trigger, its pivot is at body height, where a fireball homes in
            // when its pick finds this trigger before the body.
            Box(Obj("Range", npc, "Enemy", 0, 1, 0), 6, 4, 6, 1, true);
        }
        GameObject robots = Off(Obj("Robots"));
        for (int i = 0; i < 2; i++)
        {
            GameObject enemy = Character("EnemyRobot", robots, "Robot", Around(i, 2, 16).x, Around(i, 2, 16).z);
            enemy.AddComponent<EnemyHealthController>().health = 50;
            enemy.AddComponent<RobotEnemyAI>();
            GameObject attack = Obj("AttackTrigger", enemy, "Enemy", 0, 1, 0);
            Box(attack, 4, 3, 4, 0.6f, true);
            attack.AddComponent<AttackTriggerOn>();
        }
        GameObject spaceCarPath = Obj("SpaceCarPath");
        // AIFlightControls heads for the first waypoint only at the start, then patrols between the others.
        Obj("Waypoint0", spaceCarPath, null, 0, 8, 60);
        Obj("Waypoint1", spaceCarPath, null, -30, 8, 60);
        Obj("Waypoint2", spaceCarPath, null, 30, 8, 60);
        GameObject spaceCar = Off(Obj("SpaceCar", null, null, 0, 8, 60));
        Box(spaceCar, 3, 1.5f, 5);
        Body(spaceCar, false, false);
        spaceCar.AddComponent<AIFlightControls>().PathParent = spaceCarPath.transform;
        Box(Obj("PlayerDetection", spaceCar), 5, 3, 7, 0, true).gameObject.AddComponent<FlyingCarPlayerDetection>();

        // The HUD.
        GameObject hud = Ui("Hud", null, "Hud");
        EventHandlerHUD events = hud.AddComponent<EventHandlerHUD>();
        Image healthBar = Img("bar_PlayerHealth", hud, null, 200, 680);
        events.playerHealthBar = Img("bar_PlayerHealthFill", healthBar.gameObject);
        events.LoadingImage = Off(Img("LoadingImage", hud, null, 640, 360).gameObject);
        Button pause = Btn("btn_Pause", hud, events, "OnPauseClick");
        Button switchButton = Btn("btn_Switch", hud, events, "Switch");
        Button fireBreath = Btn("btn_FireBreath", hud, events, "OnFireBreathClick");
        Button fireBall = Btn("btn_FireBall", hud, events, "OnFireBallClick");
        Button jump = Btn("btn_Jump", hud, robotController, "Jump");
        Button punch = Btn("btn_Punch", hud, robotController, "Punch");
        Button rocket = Btn("RocketShoot", hud);
        rocket.gameObject.AddComponent<ETCButton>();
        ComboAttackTimer combo = rocket.gameObject.AddComponent<ComboAttackTimer>();
        combo.RefillBar = Img("RefillBar", rocket.gameObject);
        combo.RefillBar.gameObject.SetActive(false);
        combo.rocketShoot1 = true;
        events.jumpButton = (RectTransform)jump.transform;
        GameObject joystick = Img("Joystick", hud, null, 150, 150).gameObject;
        Button[] buttons = { pause, switchButton, fireBreath, fireBall, jump, punch, rocket };
        float[,] at = { { 1220, 660 }, { 1180, 200 }, { 1180, 320 }, { 1060, 200 }, { 1060, 80 }, { 1180, 80 }, { 940, 80 } };
        RectTransform[] uiButtons = new RectTransform[buttons.Length + 1];
        for (int i = 0; i < buttons.Length; i++)
        {
            buttons[i].transform.localPosition = new Vector3(at[i, 0], at[i, 1], 0);
            uiButtons[i] = (RectTransform)buttons[i].transform;
        }
        uiButtons[buttons.Length] = (RectTransform)joystick.transform;
        Text pointsLabel = Txt("lbl_Points", hud, "Score");
        Text pointsText = Txt("txt_Points", hud);
        Image pointsBar = Img("bar_Points", hud, null, 640, 680);

        GameObject radar = Ui("Radar", null, null, 1180, 560);
        radar.AddComponent<Radar>();

        GameObject briefing = Img("MissionBriefing", null, null, 640, 560).gameObject;
        briefing.AddComponent<Button>().onClick.AddPersistentListener(
            briefing.AddComponent<MissionTypeWriterController>().With("levelPrintText", Txt("Text", briefing)), "onBtnClick");
        GameObject objective = Ui("MissionObjective", null, null, 640, 620);
        objective.AddComponent<CanvasGroup>();
        objective.AddComponent<MissionObjectiveController>().mission_objective_text = Txt("Text", objective);

        // The Manager object: tutorial, health, level end, pause, level objects, stars.
        GameObject manager = Obj("Manager", null, "Manager");
        TutorialManager tutorial = manager.AddComponent<TutorialManager>();
        tutorial.HUD = hud;
        tutorial.JoystickPopup = Popup("JoystickPopup", hud, "Use the joystick to move", true);
        tutorial.FireButtonPopup = Popup("FireButtonPopup", hud, "Press fire");
        tutorial.PunchAttackPopup = Popup("PunchAttackPopup", hud, "Punch your enemy");
        tutorial.StompAttackPopup = Popup("StompAttackPopup", hud, "Jump to stomp");
        tutorial.SwitchPlayer = Popup("SwitchPlayerPopup", hud, "Transform into the dragon");
        tutorial.FireBallButtonPopup = Popup("FireBallPopup", hud, "Tap a target to throw a fireball");
        tutorial.FireBreathButtonPopup = Popup("FireBreathPopup", hud, "Breathe fire");
        tutorial.Pause = Popup("PausePopup", hud, "Pause");
        Popup("ChaseToKill", hud, "", true);
        tutorial._joystick = joystick;
        tutorial._fireButton = rocket.gameObject;
        tutorial._punchButton = punch.gameObject;
        tutorial._stompButton = jump.gameObject;
        tutorial._switchButton = switchButton.gameObject;
        tutorial._fireBreathButton = fireBreath.gameObject;
        manager.AddComponent<HealthController>().health = 100;
        manager.AddComponent<GameOverManager>();
        manager.AddComponent<PauseResume>().With("btn_pause", pause.gameObject).With("lbl_PreyCount", pointsLabel.gameObject)
            .With("txt_PreyCount", pointsText.gameObject).With("bar_PlayerHealth", healthBar.gameObject)
            .With("bar_PlayerHealthFill", events.playerHealthBar.gameObject);
        LoadingObjects loading = manager.AddComponent<LoadingObjects>();
        loading.policeCars = policeCars;
        loading.tutorial_Space_Car = spaceCar;
        manager.AddComponent<StarsLogic>();

        GameObject starts = Obj("StartPoints");
        for (int i = 1; i <= 24; i++)
            Obj("Level" + i, starts);
        PlayerAndLevelsPositionListener levels = Obj("PlayerAndLevelsPosition").AddComponent<PlayerAndLevelsPositionListener>();
        levels.player_position_parent = starts.transform;
        levels.NPC = npcs.transform;
        levels.Robo = robots.transform;
        levels.Dust = new Color(0.8f, 0.7f, 0.5f, 1);
        levels.Dawn = new Color(1, 0.6f, 0.4f, 1);
        levels.DustSkyBox = new Material("DustSkyBox");
        levels.DawnSkyBox = new Material("DawnSkyBox");
        levels.player = new[] { robot.transform, dragon.transform };

        References references = Obj("References").AddComponent<References>();
        references.currentPlayer = references.Robot = robot;
        references.Dragon = dragon;
        references.rocketOverlapSphereTransform = rocketPoint.transform;
        references._transformationController = transformation;
        references.carExplodeExplosion = (GameObject)Resources.Load("Prefabs/CarExplosion");
        references.sparks = (GameObject)Resources.Load("Sparks");
        references.breakingGroundEffect = (GameObject)Resources.Load("Prefabs/BreakingGround");
        references.gameJoystick = joystick;
        references.pointsText = pointsText;
        references.UIButtons = uiButtons;
        references._followTarget = follow;
        PointsManager points = references.gameObject.AddComponent<PointsManager>();
        points.Points = (GameObject)Resources.Load("Prefabs/Points");
        points.pointsBarForeground = pointsBar;
    }

    /// <summary>A player form: tag Player, its body, renderer, shadow and LevelCompletePosition child.</summary>
    static GameObject Player(string name, Material material)
    {
        GameObject player = Obj(name, null, "Player");
        player.layer = PlayerLayer;
        Body(player);
        player.AddComponent<MeshRenderer>().material = material;
        player.AddComponent<FS_ShadowSimple>();
        Obj("LevelCompletePosition", player, null, 0, 1, 0);
        return player;
    }

    /// <summary>A road car on a path of waypoints; its pivot is its centre.</summary>
    static GameObject Car(string name, GameObject parent, string tag, float x, float z, GameObject path)
    {
        GameObject car = Obj(name, parent, tag, x, 0.75f, z);
        Box(car, 2, 1.5f, 4);
        car.AddComponent<ObjectProperties>();
        car.AddComponent<TrafficAI>().path = path.transform;
        return car;
    }

    /// <summary>
    /// A character that RagdollTest can throw: animator, kinematic body and collider; its pivot is at
    /// its feet, and its TargetPoint child, which a fireball homes in on, at body height.
    /// </summary>
    static GameObject Character(string name, GameObject parent, string tag, float x, float z)
    {
        GameObject character = Obj(name, parent, tag, x, 0, z);
        Anim(character);
        Body(character, true);
        character.AddComponent<CapsuleCollider>().center = new Vector3(0, 1, 0);
        character.AddComponent<RagdollTest>();
        Obj("TargetPoint", character, null, 0, 1, 0);
        return character;
    }

    /// <summary>Point i of count on a circle of the given radius round the start, a half step off straight ahead.</summary>
    static Vector3 Around(int i, int count, float radius)
    {
        return Quaternion.Euler(0, (i + 0.5f) * 360 / count, 0) * new Vector3(0, 0, radius);
    }

    /// <summary>A tutorial popup: an image with its text as first child.</summary>
    static GameObject Popup(string name, GameObject parent, string text, bool active = false)
    {
        GameObject popup = Img(name, parent, null, 640, 480).gameObject;
        Txt("Text", popup, text);
        popup.SetActive(active);
        return popup;
    }
}
