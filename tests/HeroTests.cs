/*
 * Tests the hero's skill and movement scripts in the scene HeroTest builds. Most skills are
 * checked the same way: a button press plays the power animation and clears the shared Fireball
 * flag on the attack trigger. A projectile clone then appears at the attack point after a wind-up,
 * and Fireball comes back after a cooldown. Other tests cover the weapon swap, sprint, flying,
 * shrink and grow, the horse, and binding the chosen character and friends from mainmenu.choice
 * and gameplay.count.
 */
using System.Linq;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static SceneKit;

public class HeroTests : HeroTest
{
    [Fact]
    public void SingleShotSkillsFireAfterTheWindUpAndHoldTheSharedLock()
    {
        // Each entry is a skill type, its button, its wind-up from press to shot, and its cooldown
        // from the shot check to Fireball returning. For AxeAttack this means no shot at 0.43 s,
        // one shot by 0.53 s, Fireball still false at 1.43 s and true by 1.53 s.
        var skills = new (System.Type type, string button, float windUp, float cooldown)[]
        {
            (typeof(AxeAttack), "Fire1", 0.5f, 1f), (typeof(GunMeleeAttack), "Fire5", 0.1f, 1f),
            (typeof(PickThroughObject), "Fire1", 0.1f, 1f), (typeof(PlayerFireBall), "Fire6", 0.7f, 1.5f),
            (typeof(playerattackEffect), "Fire12", 0.7f, 1.5f), (typeof(AxePower), "Fire3", 1f, 1f)
        };
        foreach (var s in skills)
        {
            Host.Reset();
            // Host.Reset clears the previous entry's scene. Skill is called through reflection
            // because the skill type comes from the table at run time.
            Scene(() => typeof(HeroTest).GetMethod("Skill", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).MakeGenericMethod(s.type).Invoke(this, null));
            Wait(0.1f);
            Press(s.button);
            Assert.False(trigger.Fireball);
            Assert.Equal("Power", model.GetComponent<Animator>().playing);
            Wait(s.windUp - 0.07f);
            Assert.Empty(Shots());
            // A second press during the wind-up must not add a second shot, since Single checks
            // for exactly one.
            Press(s.button);
            Wait(0.1f);
            GameObject shot = Assert.Single(Shots());
            Assert.Equal(point.transform.position, shot.transform.position);
            BulletStatusC b = shot.GetComponent<BulletStatusC>();
            // The bullet takes the status bonuses 7 and 3 along with the shooter's tag and object.
            Assert.True(b.atk == 7 && b.matk == 3 && b.shooterTag == "Player" && b.shooter == hero, s.type.Name);
            Wait(s.cooldown - 0.1f);
            Assert.False(trigger.Fireball);
            Wait(0.1f);
            Assert.True(trigger.Fireball, s.type.Name);
        }
    }

    [Fact]
    public void FlameThroughFiresTheSkillOfItsButton()
    {
        // Three flame prefabs and three matching animations are picked by button. Fire3 is
        // expected to use index 1 and the J key index 0, and nothing here fires Flame2.
        // JoystickOnOff reads "0" during the attack and "10" afterwards.
        Transform[] flames = new Transform[3];
        Scene(() =>
        {
            FlameThrough f = Skill<FlameThrough>();
            for (int i = 0; i < 3; i++)
            {
                int n = i;
                flames[i] = Host.Asset(() => { GameObject g = new GameObject("Flame" + n); g.AddComponent<BulletStatusC>(); return g; }).transform;
            }
            f.SkillPrefab = flames;
            f.powerAnim = new[] { new AnimationClip("Flame0"), new AnimationClip("Flame1"), new AnimationClip("Flame2") };
        });
        Wait(0.1f);
        Press("Fire3");
        Assert.Equal("Flame1", model.GetComponent<Animator>().playing);
        Assert.Equal("0", trigger.JoystickOnOff);
        Wait(0.55f);
        Assert.Single(Shots("Flame1"));
        Wait(1.5f);
        Assert.True(trigger.Fireball);
        Assert.Equal("10", trigger.JoystickOnOff);
        Host.PressKey(KeyCode.J);
        Wait(0.6f);
        Assert.Single(Shots("Flame0"));
        Assert.Single(Shots("Flame1"));
        Assert.Empty(Shots("Flame2"));
    }

    [Fact]
    public void PlayerAttackShootsOnTheGroundAndInFlight()
    {
        flying fly = null;
        Scene(() =>
        {
            Skill<PlayerAttack>();
            fly = hero.AddComponent<flying>();
            // flying stays disabled, and the test sets flying_status on it directly to switch to
            // the in-flight path.
            fly.enabled = false;
        });
        Animator a = model.GetComponent<Animator>();
        Wait(0.1f);
        Press("Fire2");
        // On the ground one shot comes within 0.1 s, with the Arms layer at weight 0.
        Wait(0.1f);
        Assert.Single(Shots());
        Assert.Equal(0, a.GetLayerWeight(a.GetLayerIndex("Arms")));
        Wait(1f);
        Assert.True(trigger.Fireball);

        fly.flying_status = true;
        // In flight the Arms and Body layers go to weight 1 and Fire is set. The count of live
        // Bolt clones goes from one to two between 0.55 s and 0.65 s after the press, and the
        // layers drop back by 1.15 s.
        Press("Fire2");
        Assert.Equal(1, a.GetLayerWeight(a.GetLayerIndex("Arms")));
        Assert.Equal(1, a.GetLayerWeight(a.GetLayerIndex("Body")));
        Assert.True(a.GetBool("Fire"));
        Wait(0.55f);
        Assert.Single(Shots());
        Wait(0.1f);
        Assert.Equal(2, Shots().Count);
        Wait(0.5f);
        Assert.False(a.GetBool("Fire"));
        Assert.Equal(0, a.GetLayerWeight(a.GetLayerIndex("Arms")));
        Assert.True(trigger.Fireball);
    }

    [Fact]
    public void RedEffectFiresTwoShots()
    {
        Scene(() => Skill<PlayerattackRedEffect>().SkillPrefab2 = Host.Asset(() => { GameObject g = new GameObject("Bolt2"); g.AddComponent<BulletStatusC>(); return g; }).transform);
        Wait(0.1f);
        // The first shot comes within 0.15 s. The second prefab, Bolt2, appears only between 1.55
        // s and 1.65 s after the press, and Fireball returns by 3.15 s.
        Press("Fire13");
        Wait(0.15f);
        Assert.Single(Shots());
        Assert.Equal("Power", model.GetComponent<Animator>().playing);
        Wait(1.4f);
        Assert.Empty(Shots("Bolt2"));
        Wait(0.1f);
        Assert.Single(Shots("Bolt2"));
        Wait(1.5f);
        Assert.True(trigger.Fireball);
    }

    [Fact]
    public void WaterShotIgnoresTheSharedLock()
    {
        // attackPoint is an array on this script, so it is set after Skill, whose Set skipped the
        // single point as a type mismatch.
        Scene(() => Skill<ShootWater>().attackPoint = new[] { point });
        Wait(0.1f);
        // Fireball is cleared first to show that the water shot doesn't wait on it. The joystick
        // speed is (0, 0) during the charge of about 2 s and becomes (80, 16) after the shot. A
        // press right after that shot adds no new shot within 2.1 s, but the next press does.
        trigger.Fireball = false;
        Press("WaterShoot");
        Wait(1.95f);
        Assert.Equal(new Vector2(0, 0), joystick.GetComponent<EasyJoystick>().speed);
        Assert.Empty(Shots());
        Wait(0.1f);
        Assert.Single(Shots());
        Assert.Equal(new Vector2(80, 16), joystick.GetComponent<EasyJoystick>().speed);
        Press("WaterShoot");
        Wait(2.1f);
        Assert.Single(Shots());
        Press("WaterShoot");
        Wait(2.1f);
        Assert.Equal(2, Shots().Count);
    }

    [Fact]
    public void SmashKnocksPickupsAwayWhileItLasts()
    {
        SmashEffect smash = null;
        GameObject pickup = null;
        Scene(() =>
        {
            smash = Skill<SmashEffect>();
            smash.SmashParticles = Host.Asset(() => new GameObject("Dust")).transform;
            hero.AddComponent<PlayeraddForce>();
            pickup = Box("Crate", null, 0, 1, 8, "PickUp", true);
            Rigidbody crate = pickup.AddComponent<Rigidbody>();
            crate.useGravity = false;
            crate.isKinematic = true;
        });
        // The hero is marked grounded before the press. The crate starts kinematic and without
        // gravity.
        hero.GetComponent<CharacterController>().isGrounded = true;
        Wait(0.1f);
        Press("Fire2");
        Assert.True(smash.smash);
        // Moving the crate next to the hero puts it in the smash's reach: gravity turns on within
        // 0.1 s, and by 0.5 s one shot and one dust clone exist and the crate is pushed past z 3.
        pickup.transform.position = new Vector3(0, 1, 0.5f);
        Wait(0.1f);
        Rigidbody body = pickup.GetComponent<Rigidbody>();
        Assert.True(body.useGravity);
        Wait(0.4f);
        Assert.Single(Shots());
        Assert.Single(Shots("Dust"));
        Assert.True(pickup.transform.position.z > 3);
        Wait(0.7f);
        Assert.False(smash.smash);
        // smash is over by 1.2 s, and the crate is destroyed by 10.2 s, which is why the object
        // tests false.
        Wait(9f);
        Assert.False(pickup);
    }

    [Fact]
    public void MultipleShotsWhileHeld()
    {
        Scene(() => Skill<PlayerAttackMultiple>());
        Wait(0.1f);
        // Holding Fire6 for 0.95 s gives five shots, with JoystickOnOff at "0". After release, no
        // more shots come and JoystickOnOff returns to "10".
        CFInput.Hold("Fire6", true);
        Wait(0.95f);
        Assert.Equal(5, Shots().Count);
        Assert.Equal("0", trigger.JoystickOnOff);
        CFInput.Hold("Fire6", false);
        Wait(1f);
        Assert.Equal(5, Shots().Count);
        Assert.Equal("10", trigger.JoystickOnOff);
    }

    [Fact]
    public void BowShootsArrowsAndTheMultipleArrowSpreads()
    {
        BowArrowAttack bow = null;
        Scene(() =>
        {
            bow = Skill<BowArrowAttack>();
            hero.AddComponent<flying>().enabled = false;
            bow.BowArrow = O("HandArrow", hero);
            Transform arrow = Host.Asset(() => { GameObject g = new GameObject("Arrow"); g.AddComponent<BulletStatusC>(); return g; }).transform;
            Transform multi = Host.Asset(() =>
            {
                GameObject g = new GameObject("Volley");
                g.AddComponent<BulletStatusC>();
                MultipleBowArrow m = g.AddComponent<MultipleBowArrow>();
                m.skillPrefab = arrow;
                m.AttackPoint = new[] { O("Left", g, -1, 0, 0), O("Middle", g), O("Right", g, 1, 0, 0) };
                return g;
            }).transform;
            // Index 2 holds the Volley, which Fire3 uses. The Volley carries MultipleBowArrow with
            // three attack points at x -1, 0 and 1.
            bow.SkillPrefab = new[] { arrow, bolt, multi, arrow };
        });
        Wait(0.1f);
        Assert.False(Active("HandArrow"));
        // The hand arrow shows by 0.65 s and hides again by 1.35 s when the one arrow is shot.
        // Fireball is back by 1.55 s.
        Press("Fire13");
        Wait(0.65f);
        Assert.True(Active("HandArrow"));
        Wait(0.7f);
        Assert.False(Active("HandArrow"));
        Assert.Single(Shots("Arrow"));
        Wait(0.2f);
        Assert.True(trigger.Fireball);

        Press("Fire3");
        // The Volley appears within 1.45 s. 0.1 s later three more arrows exist, four in all, and
        // one of them sits at the volley's right point.
        Wait(1.45f);
        GameObject volley = Assert.Single(Shots("Volley"));
        Wait(0.1f);
        Assert.Equal(4, Shots("Arrow").Count);
        Assert.Contains(Shots("Arrow"), a => a.transform.position == volley.transform.position + new Vector3(1, 0, 0));
    }

    /// <summary>
    /// Adds a disabled QuestManager with only its levelno set, plus dogsactive listing the hero as
    /// its one player.
    /// </summary>
    QuestManager Quest(int level)
    {
        GameObject qm = O("QuestManager");
        QuestManager q = qm.AddComponent<QuestManager>();
        q.enabled = false;
        q.levelno = level;
        dogsactive dogs = qm.AddComponent<dogsactive>();
        dogs.players = new[] { hero };
        return q;
    }

    /// <summary>
    /// Makes three copies of each hand and back weapon model under the hero, named with index
    /// suffixes such as HandGun0.
    /// </summary>
    WeaponChange Weapons()
    {
        WeaponChange w = hero.AddComponent<WeaponChange>();
        w.Cfpp = cfpp;
        w.Hero = hero;
        w.anim = model.GetComponent<Animator>();
        w.WeaponBack = new AnimationClip("WeaponBack");
        w.HandGun = Many("HandGun", hero, 3);
        w.BackGun = Many("BackGun", hero, 3);
        w.HandLSword = Many("HandLSword", hero, 3);
        w.HandRSword = Many("HandRSword", hero, 3);
        w.BackLSword = Many("BackLSword", hero, 3);
        w.BackRSword = Many("BackRSword", hero, 3);
        return w;
    }

    [Fact]
    public void WeaponChangeSwapsModelsAndZones()
    {
        WeaponChange w = null;
        Scene(() => { Quest(2); w = Weapons(); });
        Wait(0.1f);
        // At level 2 the start is sword 1 in hand and gun 2 on the back. Fire1 moves gun 0 to the
        // hand and sword 2 to the back and plays WeaponBack within 1.25 s. It also changes which
        // touch zones show: zone 3 goes off and zones 1, 6 and 11 are on. The second Fire1 swaps
        // back, turning zone 3 on and zones 6 and 11 off.
        Assert.True(Active("HandLSword1") && Active("BackGun2"));
        Assert.False(Active("HandGun0"));
        Press("Fire1");
        Assert.True(w.GunAxe);
        Wait(1.25f);
        Assert.Equal("WeaponBack", model.GetComponent<Animator>().playing);
        Assert.True(Active("HandGun0") && Active("BackLSword2"));
        Assert.False(Active("HandRSword1") || Active("BackGun0"));
        Assert.False(zones.touchZones[3].visible);
        Assert.True(zones.touchZones[1].visible && zones.touchZones[11].visible && zones.touchZones[6].visible);
        Wait(0.5f);
        Press("Fire1");
        Wait(1.25f);
        Assert.False(w.GunAxe);
        Assert.True(Active("HandLSword0"));
        Assert.True(zones.touchZones[3].visible);
        Assert.False(zones.touchZones[11].visible || zones.touchZones[6].visible);
    }

    [Fact]
    public void SprintButtonsSetAndClearSprint()
    {
        Scene(() => { });
        Wait(0.1f);
        Sprint s = hero.GetComponent<Sprint>();
        // OnSprint hides the on button, shows the off one and sets JoystickOnOff to "16".
        // OffSprint reverses this and restores "10".
        Do("click Sprint.OnSprint");
        Assert.True(s.SprintOnOff);
        Assert.False(Active("SprintOn"));
        Assert.True(Active("SprintOff"));
        Assert.Equal("16", trigger.JoystickOnOff);
        Do("click Sprint.OffSprint");
        Assert.False(s.SprintOnOff);
        Assert.True(Active("SprintOn"));
        Assert.Equal("10", trigger.JoystickOnOff);
    }

    [Fact]
    public void FlyingLiftsMovesAndLandsTheActivePlayer()
    {
        flying fly = null;
        GameObject cam = null;
        Scene(() =>
        {
            Quest(3);
            Weapons();
            BowArrowAttack bow = Skill<BowArrowAttack>();
            bow.BowArrow = O("HandArrow", hero);
            hero.AddComponent<CharacterMotorC>();
            Box("Ground", null, 0, -0.5f, 0);
            cam = O("FollowCamera");
            cam.AddComponent<VehicleCamera>();
            fly = hero.AddComponent<flying>();
            fly.Questmanager = Find("QuestManager");
            fly.Hero = hero;
            fly.Cfpp = cfpp;
            fly.Cameraobj = cam;
            fly.btn_up = O("Up");
            fly.btn_down = O("Down");
            fly.btn_flyin = I("FlyIn", null);
            fly.btn_flyout = I("FlyOut", null);
            fly.AttackPointGround = point;
            fly.AttackPointFly = O("FlyPoint", hero, 0, 2, 1);
        });
        Wait(0.1f);
        // flyingin lifts the hero to y 1, sets Flying and shows Up and FlyOut. It zeroes the
        // motor's gravity and disables the motor, and moves both the bow's and the trigger's
        // attack point to FlyPoint. It also hides zone 0, shows hand gun 0 and sets animator layer
        // 1 to weight 1.
        Do("click flying.flyingin");
        Assert.Equal(1, hero.transform.position.y, 2);
        Assert.True(fly.Flying && Active("Up") && Active("FlyOut"));
        Assert.Equal(0, hero.GetComponent<CharacterMotorC>().movement.gravity);
        Assert.False(hero.GetComponent<CharacterMotorC>().enabled);
        Assert.Equal("FlyPoint", hero.GetComponent<BowArrowAttack>().attackPoint.name);
        Assert.Equal("FlyPoint", trigger.attackPoint.name);
        Assert.False(zones.touchZones[0].visible);
        Assert.True(Active("HandGun0"));
        Assert.Equal(1, model.GetComponent<Animator>().GetLayerWeight(1));

        // Half a second of ups raises y from 1 to about 6, roughly 10 units per second.
        Do("click flying.ups");
        Wait(0.5f);
        Do("click flying.stop");
        Assert.Equal(6, hero.transform.position.y, 0);
        // dows lands within 0.8 s but not within 0.3 s. On landing, Flying clears and y is back to
        // 0 on the ground box, gravity is set to 30, zone 0 shows again, the attack point returns
        // to AttackPoint and the follow camera is enabled.
        Do("click flying.dows");
        Wait(0.3f);
        Assert.True(fly.Flying);
        Wait(0.5f);
        Assert.False(fly.Flying);
        Assert.Equal(0, hero.transform.position.y, 0);
        Assert.Equal(30, hero.GetComponent<CharacterMotorC>().movement.gravity);
        Assert.True(zones.touchZones[0].visible);
        Assert.Equal("AttackPoint", trigger.attackPoint.name);
        Assert.True(cam.GetComponent<VehicleCamera>().enabled);
    }

    [Fact]
    public void ShrinkAndGrowToTheirFixedScales()
    {
        GameObject cam = null;
        Scene(() =>
        {
            cam = O("FollowCamera");
            cam.AddComponent<VehicleCamera>();
            Shrink s = hero.AddComponent<Shrink>();
            s.Hero = hero;
            s.MainCam = cam;
            s.Cfpp = cfpp;
        });
        // 9.634594 is the full scale the grow step must restore exactly. Fire10 shrinks the hero
        // over time: below 9.6 at 0.1 s and exactly 3 by 0.35 s. Shrinking also sets the camera to
        // distance 4, height 1 and angle 10 and swaps zones 8 and 9. Fire11 restores the scale and
        // sets the camera to 8.5, 3.5 and 20.
        hero.transform.localScale = Vector3.one * 9.634594f;
        Wait(0.1f);
        Assert.True(zones.touchZones[8].visible);
        Assert.False(zones.touchZones[9].visible);
        Press("Fire10");
        Wait(0.1f);
        Assert.True(hero.transform.localScale.x < 9.6f);
        Wait(0.25f);
        Assert.Equal(Vector3.one * 3, hero.transform.localScale);
        VehicleCamera v = cam.GetComponent<VehicleCamera>();
        Assert.True(v.distance == 4 && v.height == 1 && v.Angle == 10);
        Assert.False(zones.touchZones[8].visible);
        Assert.True(zones.touchZones[9].visible);
        Press("Fire11");
        Wait(0.35f);
        Assert.Equal(Vector3.one * 9.634594f, hero.transform.localScale);
        Assert.True(v.distance == 8.5f && v.height == 3.5f && v.Angle == 20);
        Assert.True(zones.touchZones[8].visible);
    }

    [Fact]
    public void HorseMountsAndDismounts()
    {
        playerTransform p = null;
        Scene(() =>
        {
            hero.AddComponent<flying>().enabled = false;
            hero.AddComponent<PlayerMecanimAnimationC>();
            p = O("Rider").AddComponent<playerTransform>();
            p.Hero = hero;
            p.playercfpp = cfpp;
            p.joystick = joystick;
            p.flyingbutton = O("FlyButton");
            p.Cowboy = O("Cowboy", hero);
            p.CowBoy = Many("CowBoyModel", hero, 2);
            p.Horse = O("Horse", hero, active: false);
            p.horseanim = Anim("HorseAnimator", hero);
            p.cowboyanim = Anim("CowboyAnimator", hero);
            p.horseinmodel = Anim("HorseIn", null).gameObject;
            p.horseoutmodel = Anim("HorseOut", null).gameObject;
            p.horseinselectmodel = Many("HorseInRider", null, 2, false);
            p.horseoutselectmodel = Many("HorseOutRider", null, 2, false);
            p.Horsein = O("HorseInStart", null, 5, 0, 0);
            p.Horseout = O("HorseOutStart", null, -5, 0, 0);
        });
        Wait(0.1f);
        // Fire3 mounts. The joystick hides, and the HorseIn model with its rider runs off from
        // HorseInStart at x 5 with zone 0 hidden. About 1.05 s after the press the hero's main
        // model and animator are the horse's. The joystick and fly button are back, zones 7 and 8
        // show, and zones 0, 1 and 6 are hidden.
        Press("Fire3");
        Assert.False(Active("Joystick"));
        Assert.True(Active("HorseIn") && Active("HorseInRider0"));
        Wait(0.5f);
        Assert.True(Find("HorseIn").GetComponent<Animator>().GetBool("run"));
        Assert.True(Find("HorseIn").transform.position.x > 5 || Find("HorseIn").transform.position.z > 1);
        Assert.False(zones.touchZones[0].visible);
        Wait(0.55f);
        Assert.Equal("Horse", trigger.mainModel.name);
        Assert.Equal("HorseAnimator", hero.GetComponent<PlayerMecanimAnimationC>().animator.name);
        Assert.True(Active("Horse") && Active("Joystick") && Active("FlyButton"));
        Assert.False(Active("Cowboy") || Active("HorseIn"));
        Assert.True(zones.touchZones[7].visible && zones.touchZones[8].visible);
        Assert.False(zones.touchZones[0].visible || zones.touchZones[1].visible || zones.touchZones[6].visible);

        // Fire4 dismounts through HorseOut. By 1.05 s it gives back cowboy model 0 and its
        // animator, hides the fly button and reverses the zones.
        Press("Fire4");
        Assert.True(Active("Cowboy") && Active("HorseOut"));
        Assert.False(Active("Horse"));
        Wait(1.05f);
        Assert.Equal("CowBoyModel0", trigger.mainModel.name);
        Assert.Equal("CowboyAnimator", hero.GetComponent<PlayerMecanimAnimationC>().animator.name);
        Assert.False(Active("FlyButton") || Active("HorseOut"));
        Assert.True(zones.touchZones[0].visible && zones.touchZones[1].visible && zones.touchZones[6].visible);
        Assert.False(zones.touchZones[7].visible || zones.touchZones[8].visible);
    }

    [Fact]
    public void CharacterBindingPicksTheModelsOfCountAndChoice()
    {
        PlayerOn on = null;
        FriendsAttack friends = null;
        GameObject[] deathModels = null;
        // These statics are set before Scene so they are in place when the scene's scripts start.
        // The GameTest constructor resets them for the next test.
        mainmenu.choice = 1;
        gameplay.count = 2;
        Scene(() =>
        {
            hero.AddComponent<PlayerMecanimAnimationC>();
            hero.AddComponent<PlayerEmptyHandedAttack>().enabled = false;
            hero.AddComponent<PlayerAttackMultiple>();
            GameObject players = O("Players");
            on = players.AddComponent<PlayerOn>();
            on.Hero = hero;
            on.Cfpp = cfpp;
            on.Count = 1;
            on.Players = Many("Character", players, 3);
            on.Anim = on.Players.Select(Anim).ToArray();
            on.PlayersDeadBody = Many("DeadBody", players, 3).Select(g => g.transform).ToArray();
            on.RobotHurtSound = new AudioClip("RobotHurt");
            on.MonsterHurtSound = new AudioClip("MonsterHurt");
            on.RobotAttackSound = new[] { new AudioClip("RobotAttack") };
            on.MonsterAttackSound = new[] { new AudioClip("MonsterAttack") };
            friends = players.AddComponent<FriendsAttack>();
            friends.Count = 3;
            friends.Friend1 = O("Friend1", null, 0, 0, 0);
            friends.Friend2 = O("Friend2", null, 3, 0, 0);
            foreach (GameObject f in new[] { friends.Friend1, friends.Friend2 }) { f.AddComponent<AIfriendC>(); f.AddComponent<StatusC>(); }
            friends.Friend1Models = Many("F1Model", friends.Friend1, 6);
            friends.Friend2Models = Many("F2Model", friends.Friend2, 6);
            friends.Friend1Anim = friends.Friend1Models.Select(Anim).ToArray();
            friends.Friend2Anim = friends.Friend2Models.Select(Anim).ToArray();
            friends.Friend1DeathBody = Many("F1Dead", null, 6).Select(g => g.transform).ToArray();
            friends.Friend2DeathBody = Many("F2Dead", null, 6).Select(g => g.transform).ToArray();
            friends.FireAnimation = new[] { new AnimationClip("Fire") };
            friends.PunchAnimation = new[] { new AnimationClip("Punch") };
            friends.Melee = Host.Asset(() => new GameObject("Melee")).transform;
            friends.Bullet = bolt;
            deathModels = Many("DeathModel", null, 3);
            O("DeathModels").AddComponent<PlayerDeathModel>().models = deathModels;
        });
        Wait(0.1f);
        // choice 1 picks index 1 throughout: Character1, its animator and DeadBody1.
        // PlayerEmptyHandedAttack is turned on, zones 0 and 11 hide and zone 5 shows.
        Assert.Equal("Character1", trigger.mainModel.name);
        Assert.Equal(on.Anim[1], hero.GetComponent<PlayerMecanimAnimationC>().animator);
        Assert.Equal("DeadBody1", hero.GetComponent<StatusC>().deathBody.name);
        Assert.Equal(on.Anim[1], hero.GetComponent<PlayerAttackMultiple>().anim);
        Assert.True(hero.GetComponent<PlayerEmptyHandedAttack>().enabled);
        Assert.False(zones.touchZones[0].visible || zones.touchZones[11].visible);
        Assert.True(zones.touchZones[5].visible);

        // With gameplay.count at 2, only death model index 2 is active.
        Assert.Equal(new[] { false, false, true }, deathModels.Select(m => m.activeSelf));

        // The friends take the monster sounds, the models F1Model4 and F2Model5, the punch
        // animation, the Melee prefab, approach distance 3 and their death bodies, and only one
        // Friend1 model stays active. Friend2, which started 3 units from Friend1, ends up 5 units
        // away.
        AIfriendC f1 = friends.Friend1.GetComponent<AIfriendC>(), f2 = friends.Friend2.GetComponent<AIfriendC>();
        Assert.Equal("MonsterHurt", f1.hurtVoice.name);
        Assert.Equal("MonsterAttack", f2.attackVoice[0].name);
        Assert.Equal("F1Model4", f1.mainModel.name);
        Assert.Equal("F2Model5", f2.mainModel.name);
        Assert.Equal(1, friends.Friend1Models.Count(m => m.activeSelf));
        Assert.Equal("Punch", f1.attackAnimation[0].name);
        Assert.Equal("Melee", f2.attackPrefab.name);
        Assert.Equal(3, f1.approachDistance);
        Assert.Equal("F2Dead5", friends.Friend2.GetComponent<StatusC>().deathBody.name);
        Assert.Equal(5, Vector3.Distance(friends.Friend1.transform.position, friends.Friend2.transform.position), 2);
    }
}
