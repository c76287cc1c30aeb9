/*
 * Builds small scenes from code and checks the gameplay components attached to them: entering and
 * leaving vehicles, parking and destination goals, wrecks, bikes, pickups, HUD bars, hazards, and
 * mouse and touch drags. The scenes either sit on top of MainScene at a chosen level or are
 * registered as "Test" builders in Host.Scenes. MainLevel stores the level number in
 * ClassSelection.levelno before starting MainScene and keeps its QuestManager in qm, which later
 * facts use to read targets, death and timing state. Most interactions teleport an object with
 * Move and let the clock run briefly, so the assertions rely on the components reacting to the new
 * position within that short wait.
 */
using System.Linq;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static SceneKit;

public class WorldTests : GameTest
{
    /// <summary>
    /// Set only by MainLevel; it stays unset in facts that start their own "Test" scene.
    /// </summary>
    QuestManager qm;

    /// <summary>
    /// levelno is assigned before Host.Start so the level number is already in place when MainScene
    /// starts up.
    /// </summary>
    void MainLevel(int n)
    {
        ClassSelection.levelno = n;
        Host.Start("MainScene");
        Wait(0.1f);
        qm = Get<QuestManager>();
    }

    GameObject Walker(string name)
    {
        // The CharacterController is centred one unit up, which keeps its capsule above the
        // walker's feet.
        GameObject w = O(name, null, 0, 0, -30, "Player");
        w.AddComponent<CharacterController>().center = new Vector3(0, 1, 0);
        return w;
    }

    /// <summary>
    /// Teleports the object and then advances 0.05 seconds, so the scene can react before the next
    /// assertion.
    /// </summary>
    static void Move(GameObject g, float x, float y, float z) { g.transform.position = new Vector3(x, y, z); Wait(0.05f); }

    /// <summary>
    /// Wires one walker with both a PlayerToVehicle and an EnterExitVehicle that share the same
    /// enter and exit button objects. It returns both pieces, plus the walker, so facts can drive
    /// either side. RccCanvas starts inactive and the park marker starts switched off, so the facts
    /// can watch both turn on when the walker enters a vehicle.
    /// </summary>
    PlayerToVehicle Driver(out EnterExitVehicle seat, out GameObject walker)
    {
        walker = Walker("Driver");
        PlayerToVehicle p = walker.AddComponent<PlayerToVehicle>();
        seat = walker.AddComponent<EnterExitVehicle>();
        walker.AddComponent<AudioSource>();
        p.Player = walker;
        p.EnterVehicle = O("EnterButton");
        p.ExitVehicle = O("ExitButton");
        p.KeyButton = O("KeyButton");
        p.Handbutton = O("HandButton");
        p.Hand2Button = O("Hand2Button");
        p.LockerText = T("LockerText", null, "Locked");
        p.Keyinhand = Many("KeyInHand", walker, 2);
        p.Axe = Many("Axe", walker, 2);
        seat.Hero = walker.transform;
        seat.MainCam = Find("Main Camera");
        seat.EnterVehicleButton = p.EnterVehicle;
        seat.ExitVehicleButton = p.ExitVehicle;
        seat.MiniMap = O("Minimap");
        seat.MiniMap.AddComponent<MapCanvasController>();
        seat.Joystick = O("DriveJoystick");
        seat.RccCanvas = O("RccCanvas", active: false);
        seat.Park = O("ParkMarker");
        seat.Park.AddComponent<MapMarker>().isActive = false;
        return p;
    }

    [Fact]
    public void VehiclesAreEnteredAndLeft()
    {
        MainLevel(9);
        PlayerToVehicle p = Driver(out EnterExitVehicle seat, out GameObject walker);
        // The car sits at x 40 while the walker starts at x 0, so the enter button must stay
        // hidden until the walker is moved beside the car.
        GameObject car = Box("Hybrid_1A", null, 40, 1, -30, "Vehicle", true);
        car.AddComponent<MapMarker>();
        Wait(0.1f);
        Assert.False(Active("EnterButton"));
        Move(walker, 40, 0, -30);
        Assert.True(Active("EnterButton"));
        Do("click EnterExitVehicle.EnterVehicle");
        // Entering hides the walker, the walking joystick and the enter button, shows the driving
        // canvas, points the minimap at the car, and swaps the car's map marker for the parking
        // marker.
        Assert.False(walker.activeSelf || Active("DriveJoystick") || Active("EnterButton"));
        Assert.True(Active("RccCanvas"));
        Assert.Equal(car.transform, Find("Minimap").GetComponent<MapCanvasController>().playerTransform);
        Assert.False(car.GetComponent<MapMarker>().isActive);
        Assert.True(Find("ParkMarker").GetComponent<MapMarker>().isActive);
        VehicleCamera v = Find("Main Camera").GetComponent<VehicleCamera>();
        // While driving, the vehicle camera follows the car at distance 11 and height 3.
        Assert.True(v.target == car.transform && v.distance == 11 && v.height == 3);
        car.transform.position = new Vector3(60, 1, -30);
        seat.ExitVehicle();
        Assert.True(walker.activeSelf);
        // Worked example: with the car moved to (60, 1, -30), exiting puts the walker at (67, 2,
        // -30), 7 units along +x and 1 above the car, and the camera returns to the walker at
        // distance 7.
        Assert.Equal(new Vector3(67, 2, -30), walker.transform.position);
        Assert.True(v.target == walker.transform && v.distance == 7);
        Assert.True(car.GetComponent<MapMarker>().isActive);
        Assert.False(Active("RccCanvas"));
    }

    [Fact]
    public void CarsReportTheirDestinationAndParking()
    {
        MainLevel(9);
        GameObject car = Box("Parking", null, 40, 1, -30);
        Rigidbody body = car.AddComponent<Rigidbody>();
        body.isKinematic = true;
        // Points the car's Manager at the QuestManager's object, so the destination and parking
        // events reach the quest labels.
        car.AddComponent<Manager>().gameManager = qm.gameObject;
        car.AddComponent<CarControl>();
        car.AddComponent<Parking>();
        GameObject destination = Box("SuccessDestination", null, 60, 1, -30, null, true);
        Box("ParkingSpot", null, 80, 1, -30, "Parking", true);
        Wait(0.1f);
        // Reaching the destination freezes the car's body, hides the destination and logs the
        // arrival; the SuccessDestination label drops to 0 while Parking stays at 1.
        Move(car, 60, 1, -30);
        Assert.False(destination.activeSelf);
        Assert.Equal(RigidbodyConstraints.FreezeAll, body.constraints);
        Assert.True(Logged("Parking reached the destination"));
        Assert.Equal("0", Text("SuccessDestination"));
        Assert.Equal("1", Text("Parking"));
        // With only one of the two goals done, no success box appears even after 4.1 seconds.
        Wait(4.1f);
        Assert.False(Active("SuccessBox"));
        // The constraints are cleared by hand so the fact can see parking freeze the body again
        // 0.2 to 0.3 seconds after the spot is reached.
        body.constraints = RigidbodyConstraints.None;
        Move(car, 80, 1, -30);
        Assert.Equal("0", Text("Parking"));
        // The parking spot is removed once it is reached, so Find no longer returns it.
        Assert.False(Find("ParkingSpot"));
        Assert.Equal(RigidbodyConstraints.None, body.constraints);
        Wait(0.3f);
        Assert.Equal(RigidbodyConstraints.FreezeAll, body.constraints);
        Wait(4f);
        Assert.True(Active("SuccessBox"));
    }

    [Fact]
    public void WreckedVehicleIsSwappedOnceAndReported()
    {
        MainLevel(10);
        GameObject original = O("Target");
        DestroyVehicle d = O("Wreck").AddComponent<DestroyVehicle>();
        d.OriginalModel = original;
        d.DestroyModel = O("WreckModel", active: false);
        d.DestroyEffect = Host.Asset(() => new GameObject("Blast"));
        d.DestroyPoint = O("BlastPoint");
        d.DestroyOn = true;
        Wait(0.1f);
        // Executing twice must still spawn a single blast, show the wreck model once and remove
        // the original model.
        d.Execute();
        d.Execute();
        Wait(0.1f);
        Assert.Single(Host.Objects, g => g.name == "Blast(Clone)");
        Assert.True(Active("WreckModel"));
        Assert.False(original);
        // The first target count reads 2 after the wreck.
        Assert.Equal(2, qm.getTargetsAmount()[0]);
    }

    [Fact]
    public void ParkedCarTurnsIntoTheRobot()
    {
        // Registers a builder for a scene named Test; Host.Start runs it to populate that scene.
        Host.Scenes["Test"] = () =>
        {
            GameObject car = O("Car");
            car.AddComponent<Rigidbody>();
            playerparking p = car.AddComponent<playerparking>();
            p.car = O("CarModel", car);
            p.robo = O("RobotModel", car, active: false);
            p.target = O("Spot", null, 3, 0, 0);
            p.particlers = Host.Asset(() => new GameObject("Sparks"));
        };
        Host.Start("Test");
        Wait(0.1f);
        // switchrobo freezes the car at once and spawns the sparks at the target spot (3, 0, 0).
        // By 1.55 seconds the car model is swapped for the robot, the body is released and use2 is
        // set.
        Do("click playerparking.switchrobo");
        Rigidbody body = Find("Car").GetComponent<Rigidbody>();
        Assert.Equal(RigidbodyConstraints.FreezeAll, body.constraints);
        Assert.Equal(new Vector3(3, 0, 0), Host.Objects.Single(g => g.name == "Sparks(Clone)").transform.position);
        Wait(1.55f);
        Assert.False(Active("CarModel"));
        Assert.True(Active("RobotModel"));
        Assert.Equal(RigidbodyConstraints.None, body.constraints);
        Assert.True(Find("Car").GetComponent<playerparking>().use2);
    }

    GameObject Podium()
    {
        // Level 9 with a VehicleSuccess whose active player is Player2; RotCam is a child of
        // Player2 placed 10 units along x. It starts inactive, with the main camera on, until a
        // celebration or time-out switches cameras.
        MainLevel(9);
        GameObject car = O("Podium", null, 0, 0, -40);
        VehicleSuccess s = car.AddComponent<VehicleSuccess>();
        s.questPrefab = qm.gameObject;
        s.MainCam = Find("Main Camera");
        s.playerList = new[] { O("Player1", active: false), O("Player2"), O("Player3", active: false) };
        GameObject rot = O("RotCam", s.playerList[1], 10, 0, 0);
        wheelRotate w = car.AddComponent<wheelRotate>();
        w.Wheels = new[] { O("Wheel", car).transform };
        w.Y = true;
        Wait(0.1f);
        Assert.False(rot.activeSelf);
        Assert.True(Active("Main Camera"));
        return rot;
    }

    /// <summary>
    /// Angle of RotCam about the world origin in degrees, measured from +x with -z counted as
    /// positive.
    /// </summary>
    static double Angle(GameObject rot) { return System.Math.Atan2(-rot.transform.position.z, rot.transform.position.x) * 180 / System.Math.PI; }

    [Fact]
    public void CelebrationCirclesTheRotCamAndWheelsTurn()
    {
        GameObject rot = Podium();
        // Reaching both goals starts the celebration: within 0.9 seconds RotCam replaces the main
        // camera and has swept 40 to 50 degrees, and the wheel has turned 38 to 42 degrees about
        // y.
        qm.reached("SuccessDestination");
        qm.reached("Parking");
        Wait(0.9f);
        Assert.True(rot.activeSelf);
        Assert.False(Find("Main Camera").activeSelf);
        Assert.InRange(Angle(rot), 40, 50);
        Assert.InRange(Find("Wheel").transform.rotation.eulerAngles.y, 38, 42);
    }

    [Fact]
    public void TimeOutCirclesTheRotCamFaster()
    {
        GameObject rot = Podium();
        // With the timer running, waiting past the two-minute level clock sets death and switches
        // to RotCam as well.
        qm.KeepTimming = true;
        Wait(120.5f);
        Assert.True(qm.death);
        Assert.True(rot.activeSelf);
        Assert.False(Active("Main Camera"));
        Assert.InRange(Angle(rot), 40, 60);
    }

    [Fact]
    public void BikeSwapsInTheRiderAndEndsTheLevel()
    {
        MainLevel(9);
        GameObject rider = Walker("Rider");
        BikeCutscene b = rider.AddComponent<BikeCutscene>();
        rider.AddComponent<AudioSource>();
        b.Player = O("RiderModel", rider);
        b.MainCam = Find("Main Camera");
        // Eleven entries each, indexed by level, so level 9 uses BikeModel9, BikeWay9 and the
        // OnBike9 group.
        b.Levelsmodels = Many("BikeModel", null, 11);
        b.Waypoint = Many("BikeWay", null, 11);
        b.Playeron = Enumerable.Range(0, 11).Select(i => new BikeCutscene.Playeronbike { playeronbikea = Many("OnBike" + i + "_", null, 3) }).ToArray();
        b.Joystick = O("BikeJoystick"); b.PlayerCfpp = O("BikeCfpp"); b.Singlefire = O("Single"); b.Multiplefire = O("Multi");
        b.Canvas = O("BikeCanvas"); b.Pause = O("BikePause"); b.info = O("BikeInfo"); b.MiniMap = O("BikeMap");
        ControllsOff off = O("Controls").AddComponent<ControllsOff>();
        off.Player = rider;
        off.Joystick = O("OtherJoystick"); off.PlayerCfpp = O("OtherCfpp"); off.Singlefire = O("OtherSingle"); off.Multiplefire = O("OtherMulti");
        GameObject bike = Box("Bike", null, 20, 1, -30, "Bike", true);
        Wait(0.1f);
        Assert.False(Active("BikeModel9"));
        Move(rider, 20, 0, -30);
        // Touching the bike hides the bike, the rider model, the bike joystick and minimap, and,
        // through ControllsOff, the other joystick.
        Assert.False(bike.activeSelf || Active("RiderModel") || Active("BikeJoystick") || Active("BikeMap") || Active("OtherJoystick"));
        Assert.True(Active("BikeModel9") && Active("BikeWay9") && Active("OnBike9_0"));
        // On the bike, the vehicle camera keeps a distance of 15.
        Assert.True(Find("Main Camera").GetComponent<VehicleCamera>().distance == 15);
        // A joystick switched back on is turned off again within 0.1 seconds, and the success box
        // shows about five seconds after mounting.
        Find("BikeJoystick").SetActive(true);
        Wait(0.1f);
        Assert.False(Active("BikeJoystick"));
        Wait(4.9f);
        Assert.True(Active("SuccessBox"));
    }

    [Fact]
    public void PickupsKeysLocksStatuesTargetsAndEnemies()
    {
        MainLevel(10);
        PlayerToVehicle p = Driver(out EnterExitVehicle seat, out GameObject walker);
        // The pickups are laid out every 20 units along x, so each Move below touches exactly one
        // of them.
        Box("Key", null, 20, 1, -30, "Key", true);
        Box("Locker", null, 40, 1, -30, "Locker", true);
        Box("Statue", null, 60, 1, -30, "Statue", true);
        GameObject target = Box("Target", null, 80, 1, -30, "Target", true);
        Box("Enemy", null, 100, 1, -30, "Enemy", true);
        Wait(0.1f);
        // At the locker without a key, the locked text shows and the key button stays hidden.
        Move(walker, 40, 0, -30);
        Assert.True(p.LockerText.enabled);
        Assert.False(Active("KeyButton"));
        Move(walker, 20, 0, -30);
        Assert.False(p.LockerText.enabled);
        Assert.True(Active("HandButton"));
        // The hand button picks up the key: the first in-hand key model shows and the key object
        // hides.
        Do("click EnterExitVehicle.HandButton");
        Assert.True(Active("KeyInHand0"));
        Assert.False(Active("Key") || Active("HandButton"));
        Move(walker, 40, 0, -30);
        Assert.True(Active("KeyButton"));
        // With a key in hand the key button appears at the locker; using it hides the button and
        // logs the locker.
        Do("click EnterExitVehicle.KeyButton");
        Assert.False(Active("KeyButton"));
        Assert.True(Logged("Locker"));

        Move(walker, 60, 0, -30);
        Assert.True(Active("Hand2Button"));
        // Hand2Button removes the statue after 0.05 seconds and then hides itself.
        Do("click EnterExitVehicle.Hand2Button");
        Wait(0.05f);
        Assert.False(Find("Statue"));
        Assert.False(Active("Hand2Button"));

        Move(walker, 80, 0, -30);
        // Touching a target destroys it and sets the Target label to 2.
        Assert.False(target);
        Assert.Equal("2", Text("Target"));

        // Touching an enemy kills only while the level timer runs; the walker steps away first so
        // the enemy is touched again after KeepTimming is set.
        Move(walker, 100, 0, -30);
        Assert.False(qm.death);
        Move(walker, 0, 0, -30);
        qm.KeepTimming = true;
        Move(walker, 100, 0, -30);
        Assert.True(qm.death);
    }

    [Fact]
    public void HudBarsFollowThePlayerAndPotionsHeal()
    {
        MainLevel(1);
        GameObject p = Find("Hero");
        StatusC s = p.GetComponent<StatusC>();
        // With maxHealth 200, health 100 fills the bar to 0.5; stamina 25 shows as 0.25.
        s.maxHealth = 200;
        p.AddComponent<PlayerInputControllerC>().stamina = 25;
        NewHealthBarC bar = p.AddComponent<NewHealthBarC>();
        bar.health = I("Health", null);
        bar.power = I("Power", null);
        bar.stamina = I("Stamina", null);
        Box("PotionC", null, 10, 1, -30, null, true);
        Move(p, 0, 0, -30);
        s.health = 100;
        Wait(0.1f);
        Assert.Equal(0.5f, Find("Health").GetComponent<Image>().fillAmount);
        Assert.Equal(1f, Find("Power").GetComponent<Image>().fillAmount);
        Assert.Equal(0.25f, Find("Stamina").GetComponent<Image>().fillAmount);
        s.health = 15;
        Wait(0.05f);
        Assert.Equal(0f, Find("Health").GetComponent<Image>().fillAmount);
        // The potion adds 40 health capped at the maximum: 180 becomes 200 and 100 becomes 140.
        // The player steps off between visits so the potion is touched afresh.
        s.health = 180;
        Move(p, 10, 0, -30);
        Assert.Equal(200, s.health);
        Move(p, 0, 0, -30);
        s.health = 100;
        Move(p, 10, 0, -30);
        Assert.Equal(140, s.health);
    }

    [Fact]
    public void EatPromptAndArrisaJoin()
    {
        MainLevel(10);
        GameObject food = Box("Food", null, 20, 1, -30, null, true);
        food.AddComponent<PlayerCollision>();
        GameObject eater = Walker("Eater");
        eater.AddComponent<PlayerInputControllerC>();
        Wait(0.1f);
        // Standing at the food shows the Eat prompt and sets eats; stepping away hides the prompt.
        Move(eater, 20, 0, -30);
        Assert.True(Active("Eat"));
        Assert.True(eater.GetComponent<PlayerInputControllerC>().eats);
        Move(eater, 0, 0, -30);
        Assert.False(Active("Eat"));

        GameObject recruiter = Walker("Recruiter");
        recruiter.AddComponent<HealthBarFill>();
        FlameThrough flame = recruiter.AddComponent<FlameThrough>();
        flame.enabled = false;
        flame.Hero = recruiter;
        GameObject arrisa = Box("Arrisa", null, 40, 1, -30, null, true);
        AIfriendC ai = arrisa.AddComponent<AIfriendC>();
        arrisa.AddComponent<MapMarker>();
        Wait(0.1f);
        Move(recruiter, 40, 0, -30);
        // Touching Arrisa makes her follow the recruiter, hides her map marker and logs her name.
        Assert.Equal(recruiter.transform, ai.followTarget);
        Assert.True(ai.allowFollowing);
        Assert.False(arrisa.GetComponent<MapMarker>().isActive);
        Assert.True(Logged("Arrisa"));
    }

    [Fact]
    public void HazardsAndEffects()
    {
        Host.Scenes["Test"] = () =>
        {
            // The blast sits at the origin; the monster moved to z 0.5 is destroyed, and the blast
            // itself is gone within a second.
            Box("Blast", null, 0, 1, 0, null, true).AddComponent<DestroyScript>();
            GameObject enemy = Box("Monster", null, 0, 1, 5, "Enemy");
            enemy.AddComponent<Rigidbody>().isKinematic = true;
            enemy.AddComponent<StatusC>();
            GameObject pusher = Walker("Pusher");
            pusher.transform.position = new Vector3(20, 0, 0);
            pusher.AddComponent<DestroyObjects>();
            GameObject crate = Box("Crate", null, 20, 1, 2, "Dragable");
            crate.AddComponent<Rigidbody>().useGravity = false;
            O("Particle", crate, active: false);
            CatchFireC fire = O("Torch").AddComponent<CatchFireC>();
            fire.fire = Host.Asset(() => new GameObject("Flame"));
            ObjectOnDeath death = O("Corpse", null, 5, 0, 5).AddComponent<ObjectOnDeath>();
            death.Object = Host.Asset(() => new GameObject("Soul")).transform;
        };
        Host.Start("Test");
        Wait(0.1f);
        // ObjectOnDeath spawns its object 2 units above the corpse at (5, 0, 5).
        Assert.Equal(new Vector3(5, 2, 5), Host.Objects.Single(g => g.name == "Soul(Clone)").transform.position);
        Move(Find("Monster"), 0, 1, 0.5f);
        Assert.False(Find("Monster"));
        Wait(1f);
        Assert.False(Find("Blast"));

        GameObject crate = Find("Crate");
        // The pusher moves 1.5 toward a crate at z 2. The crate is retagged Nothing, its particle
        // shows and it is pushed past z 2.5; after about four seconds its tag is Dragable again.
        Find("Pusher").GetComponent<CharacterController>().Move(new Vector3(0, 0, 1.5f));
        Assert.Equal("Nothing", crate.tag);
        Assert.True(Active("Particle"));
        Wait(0.1f);
        Assert.True(crate.transform.position.z > 2.5f);
        Wait(4f);
        Assert.Equal("Dragable", crate.tag);

        GameObject target = O("Tree", null, 1, 0, 1);
        CatchFireC torch = Find("Torch").GetComponent<CatchFireC>();
        // Calling catchFire twice on the same target leaves a single flame, parented to the target
        // and placed 2 units above it.
        torch.catchFire(target);
        torch.catchFire(target);
        GameObject flame = Host.Objects.Single(g => g.name == "Flame(Clone)");
        Assert.Equal(target.transform, flame.transform.parent);
        Assert.Equal(new Vector3(1, 3, 1), flame.transform.position);
    }

    [Fact]
    public void SmallHelpersMoveTheirObjects()
    {
        Host.Scenes["Test"] = () =>
        {
            MainCamera(0, 0, -10);
            GameObject arrow = O("Arrow");
            // The arrow is expected to face its target; after North moves to (10, 0, 0) its
            // forward becomes +x.
            arrow.AddComponent<ArrowS>().target = O("North", null, 0, 0, 10).transform;
            GameObject mark = O("Mark", null, 0, 50, 0);
            // The mark copies the tracked x and z but keeps its own height of 50.
            mark.AddComponent<MinimapMark>().target = O("Tracked", null, 3, 0, 4);
            O("Mover").AddComponent<ObjectMove>().MoveRight = true;
            Pointer p = O("Pointer").AddComponent<Pointer>();
            p.initPosition = new Vector3(0, 1, 0);
            p.finalPosition = new Vector3(0, -1, 0);
            EnableDisableObjects e = O("Switch").AddComponent<EnableDisableObjects>();
            e.EnableObjects = new[] { O("Shown", active: false), O("Both", active: false) };
            e.DisableObjects = new[] { O("Hidden"), Find("Both") };
            GameObject drag = Box("Draggable", null, 2, 0, 0);
            drag.AddComponent<DragDropOnTouch>();
        };
        Host.Start("Test");
        Wait(0.1f);
        Transform arrow = Find("Arrow").transform;
        Find("North").transform.position = new Vector3(10, 0, 0);
        Wait(0.05f);
        Assert.Equal(new Vector3(1, 0, 0), arrow.forward);
        Find("Tracked").transform.position = new Vector3(7, 0, 8);
        Wait(0.05f);
        Assert.Equal(new Vector3(7, 50, 8), Find("Mark").transform.position);
        Wait(0.85f);
        // The mover's x tracks 2 times Time.time, so it moves right at 2 units per second, checked
        // to 3 decimals.
        Assert.Equal(2 * Time.time, Find("Mover").transform.position.x, 3);
        // The pointer moves between y 1 and y -1, above 0 here and below 0.5 half a second later.
        Assert.True(Find("Pointer").transform.localPosition.y > 0);
        Wait(0.5f);
        Assert.True(Find("Pointer").transform.localPosition.y < 0.5f);
        // Both appears in both lists and ends up disabled.
        Do("click EnableDisableObjects.Execute");
        Assert.True(Active("Shown"));
        Assert.False(Active("Hidden") || Active("Both"));

        Camera cam = Camera.main;
        // Pressing and moving with the same 5-pixel offset keeps the grab point, so the object
        // lands exactly on (4, 1, 0).
        Vector3 start = cam.WorldToScreenPoint(new Vector3(2, 0, 0));
        Host.Mouse(start + new Vector3(5, 5, 0), true);
        Wait(0.05f);
        Host.Mouse(cam.WorldToScreenPoint(new Vector3(4, 1, 0)) + new Vector3(5, 5, 0), true);
        Wait(0.05f);
        Host.Mouse(Vector3.zero, false);
        Wait(0.05f);
        Assert.Equal(new Vector3(4, 1, 0), Find("Draggable").transform.position);
    }

    [Fact]
    public void TouchDragsA2DBody()
    {
        // The platform is set to Android before the scene starts, and the drag below is driven
        // only by touches.
        Application.platform = RuntimePlatform.Android;
        Host.Scenes["Test"] = () =>
        {
            Camera cam = MainCamera(0, 0, -10);
            cam.orthographic = true;
            GameObject ball = O("Ball2D", null, 1, 1, 0);
            Rigidbody2D body = ball.AddComponent<Rigidbody2D>();
            ball.AddComponent<CircleCollider2D>();
            ball.AddComponent<DragScript>();
        };
        Host.Start("Test");
        Wait(0.05f);
        Camera c = Camera.main;
        // The touch begins 0.2 right of the ball's centre; during the hold, gravity is 0 and
        // rotation is frozen.
        Host.Touch(c.WorldToScreenPoint(new Vector3(1.2f, 1, 0)), TouchPhase.Began);
        Wait(0.04f);
        Rigidbody2D rb = Find("Ball2D").GetComponent<Rigidbody2D>();
        Assert.Equal(0, rb.gravityScale);
        Assert.True(rb.freezeRotation);
        Host.Touch(c.WorldToScreenPoint(new Vector3(1.4f, 1.1f, 0)), TouchPhase.Moved);
        Wait(0.04f);
        // Moving the touch to (1.4, 1.1) puts the ball at (1.2, 1.1), which keeps the 0.2 grab
        // offset in x.
        Assert.Equal(1.2f, Find("Ball2D").transform.position.x, 2);
        Assert.Equal(1.1f, Find("Ball2D").transform.position.y, 2);
        Host.Touch(c.WorldToScreenPoint(new Vector3(1.4f, 1.1f, 0)), TouchPhase.Ended);
        Wait(0.04f);
        // On release, gravity goes to 2 and the collider gets a material with bounciness 0.75.
        Assert.Equal(2, rb.gravityScale);
        Assert.Equal(0.75f, Find("Ball2D").GetComponent<CircleCollider2D>().sharedMaterial.bounciness);
    }
}
