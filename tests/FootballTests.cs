/*
 * Checks the football level (level 1) and the enemy spawn of level 10. Covered are the kick bar's
 * swing, steering the aim marker with the hold buttons, the kick with or without the vehicle
 * strike, goals, keeper saves and misses. Tests set object positions directly to force an outcome
 * before or after calling Kick. Kick shoots, checks the vehicle canvas, optionally strikes, and
 * waits until the ball's collider is turned off.
 */
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FootballTests : GameTest
{
    /// <summary>
    /// No info box is dismissed on this level; the pitch is played after 0.1 s.
    /// </summary>
    FootBallHitPoint Pitch()
    {
        Play(1);
        Wait(0.1f);
        return Get<FootBallHitPoint>();
    }

    /// <summary>
    /// Reads the kick bar's value fresh on each access.
    /// </summary>
    static float Bar { get { return Find("KickBar").GetComponent<Scrollbar>().value; } }

    [Fact]
    public void BarSwingsAndTheMarkerStaysInBounds()
    {
        FootBallHitPoint f = Pitch();
        // The bar rises with time: about 0.5 at 2.5 s and about 0.9 at 5.5 s.
        Wait(2.5f);
        Assert.InRange(Bar, 0.45f, 0.55f);
        Wait(3f);
        Assert.InRange(Bar, 0.85f, 0.95f);
        Transform marker = Find("HitPoint").transform;
        // Holding right for 3 s stops the marker at x 316, and a second of down leaves y between
        // 2.5 and 3.6. Left and up together end at x 274 and y 11, which are the bounds the marker
        // is held in.
        Do("click FootBallHitPoint.RightEnable");
        Wait(3f);
        Do("click FootBallHitPoint.RightDisable");
        Assert.Equal(316, marker.position.x, 0);
        Do("click FootBallHitPoint.DownEnable");
        Wait(1f);
        Do("click FootBallHitPoint.DownDisable");
        Assert.InRange(marker.position.y, 2.5f, 3.6f);
        Do("click FootBallHitPoint.LeftEnable");
        Do("click FootBallHitPoint.UpEnable");
        Wait(3f);
        Assert.Equal(274, marker.position.x, 0);
        Assert.Equal(11, marker.position.y, 0);
    }

    void Kick(float bar, bool strike)
    {
        // Shoot records the bar value in ScrollValue and swaps the shoot button and arrow for the
        // vehicle canvas. The bar must then stay at that value while the vehicle moves past z -9.
        // The loop waits in 0.05 s steps, at most 30 of them or 1.5 s, until the ball's box
        // collider is off.
        Find("KickBar").GetComponent<Scrollbar>().value = bar;
        Do("click FootBallHitPoint.Shoot");
        Assert.Equal(bar, Get<FootBallHitPoint>().ScrollValue);
        Assert.True(Active("VehicleCanvas"));
        Assert.False(Active("Shoot") || Active("KickArrow"));
        if (strike) Do("click FootBallHitPoint.VehicleShootBall");
        Wait(0.5f);
        Assert.Equal(bar, Bar);
        Assert.True(Find("Vehicle").transform.position.z > -9);
        for (int i = 0; i < 30 && Find("FootBall").GetComponent<BoxCollider>().enabled; i++) Wait(0.05f);
    }

    [Fact]
    public void StrikeInTheGreenScoresAGoal()
    {
        Pitch();
        // With the keeper moved to x 330, the 0.5 kick scores.
        Find("GoalKeeper").transform.position = new Vector3(330, 3, 16);
        Kick(0.5f, true);
        Wait(1.5f);
        Assert.True(Get<BallKick>().GoalDone);
        Assert.True(Active("GoalText"));
        Assert.False(Active("MissText"));
        Assert.True(Find("FireWork(Clone)"));
        Assert.True(Find("GoalKeeper").GetComponent<Animator>().GetBool("Up"));
        Assert.True(Find("Footballer").GetComponent<Animator>().GetBool("Up"));

        // 4 s after the goal, the ball and vehicle are back at their spawn points and a kick is
        // allowed again. The second goal is logged too, so there are two Goal lines in all.
        Wait(4f);
        Assert.False(Active("GoalText"));
        Assert.Equal(Find("BallSpawn").transform.position, Find("FootBall").transform.position);
        Assert.Equal(Find("VehicleStart").transform.position, Find("Vehicle").transform.position);
        Assert.True(Active("KickArrow") && Active("VehiclePart3") && Active("Shoot"));
        Assert.True(Get<BallKick>().Allow);
        Wait(2f);
        Assert.False(Active("MissText"));

        Kick(0.5f, true);
        Wait(1.5f);
        Assert.True(Active("GoalText"));
        Assert.Equal(2, Host.Log.FindAll(l => l == "Goal").Count);
    }

    [Fact]
    public void StrikeOutsideTheGreenMisses()
    {
        Pitch();
        Find("GoalKeeper").transform.position = new Vector3(330, 3, 16);
        // With the marker moved to x 290 and the bar at 0.8, the ball passes x 310, no goal is
        // scored, and the keeper's Right flag is set.
        Find("HitPoint").transform.position = new Vector3(290, 5, 20);
        Kick(0.8f, true);
        Wait(0.5f);
        Assert.True(Find("FootBall").transform.position.x > 310);
        Wait(1.5f);
        Assert.False(Get<BallKick>().GoalDone);
        Assert.True(Find("GoalKeeper").GetComponent<Animator>().GetBool("Right"));
    }

    [Fact]
    public void KeeperStopShowsTheMissText()
    {
        Pitch();
        Kick(0.5f, true);
        // Moving the keeper onto the ball's path after the kick gives a save: the miss text shows,
        // not the goal text.
        Find("GoalKeeper").transform.position = new Vector3(295, 3, 12);
        Wait(2.5f);
        Assert.False(Get<BallKick>().GoalDone);
        Assert.True(Active("MissText"));
        Assert.False(Active("GoalText"));
    }

    [Fact]
    public void WithoutTheStrikeTheVehicleDrifts()
    {
        Pitch();
        // Without VehicleShootBall the vehicle drifts. The miss text shows within 2 s, the vehicle
        // turns kinematic, and 5 s later the vehicle is back at its start.
        Kick(0.5f, false);
        Assert.True(Get<BallKick>().VehicleDrift);
        Assert.False(Active("MissText"));
        Wait(2f);
        Assert.True(Active("MissText"));
        Assert.True(Find("Vehicle").GetComponent<Rigidbody>().isKinematic);
        Wait(5f);
        Assert.False(Active("MissText"));
        Assert.Equal(Find("VehicleStart").transform.position, Find("Vehicle").transform.position);
    }

    [Fact]
    public void LevelTenSpawnsOneEnemy()
    {
        Play(10);
        Wait(0.5f);
        // Single fails unless exactly one clone of either enemy exists, and its x must be 200 or
        // 210.
        GameObject enemy = System.Linq.Enumerable.Single(Host.Objects, g => g.name == "Enemy1(Clone)" || g.name == "Enemy2(Clone)");
        Assert.Contains(enemy.transform.position.x, new[] { 200f, 210f });
    }
}
