/*
 * Checks RbotAI, the robot enemy, in the GamePlay scene: patrolling waypoints, chasing and hurting
 * the player in range, idling once the player escapes or dies, firing from afar, taking hits until
 * death completes the level, and ramming damage. Robot builds one robot, places the player and
 * keeps it in the player field.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Scenes;

public class RobotTests : GameTest
{
    GameObject player;

    // A robot in the example's GamePlay scene, with the player's car at the given place; a grouped
    // robot is child 0 of the object tagged "Robotsparent".
    RbotAI Robot(Vector3 playerAt, bool grouped = false, params Vector3[] waypoints)
    {
        Load(Constant.GameplayScreen);
        player = GameObject.FindGameObjectWithTag("Player");
        player.transform.position = playerAt;
        var parent = grouped ? Make("Robots", null, "Robotsparent").transform : null;
        // Made inactive so that its components wake at SetActive(true) below, after every field is
        // filled.
        var robot = Make("Robot", parent, "Robot", false);
        robot.AddComponent<NavMeshAgent>();
        robot.AddComponent<Animation>();
        robot.AddComponent<Rigidbody>();
        robot.AddComponent<BoxCollider>();
        var ai = robot.AddComponent<RbotAI>();
        ai.patrolWayPoints = waypoints.Select(p =>
        {
            var waypoint = Make("Waypoint").transform;
            waypoint.position = p;
            return waypoint;
        }).ToArray();
        ai.m_muzzle = Make("Muzzle", robot.transform).transform;
        ai.m_shotPrefab = Engine.Prefab("Shot");
        ai.bloodParticle = Engine.Prefab("Blood");
        ai.sparks = Engine.Prefab("Sparks");
        ai.RoboHealthFrontImage = Make("RobotHealth").AddComponent<Image>();
        robot.SetActive(true);
        return ai;
    }

    static float Distance(Component a, Transform b)
    {
        return Vector3.Distance(a.transform.position, b.position);
    }

    [Fact]
    public void PatrolsItsWaypointsInTurn()
    {
        // The player, 500 away, is out of reach. At the default speed of 3.5, waypoint 0, 10 away,
        // takes under 3 seconds, and waypoint 1, 10 further, is reached by 11.
        var robot = Robot(new Vector3(0, 0, -500), false, new Vector3(0, 0, 10), new Vector3(10, 0, 10));
        var nav = robot.GetComponent<NavMeshAgent>();
        Engine.Run(5f);
        Assert.Equal(robot.patrolWayPoints[0].position, nav.destination);
        Assert.True(Distance(robot, robot.patrolWayPoints[0]) <= 4);
        Engine.Run(6f);
        Assert.Equal(robot.patrolWayPoints[1].position, nav.destination);
        Assert.True(Distance(robot, robot.patrolWayPoints[1]) <= 4);
    }

    [Fact]
    public void ChasesThePlayerInRangeAndHurtsItWhileAttacking()
    {
        // The player at 8 is inside the range of 10. A contact before the attack does no harm, and
        // after 3.5 seconds a contact takes 10.
        var robot = Robot(new Vector3(0, 0, 8), false, new Vector3(0, 0, -30), new Vector3(10, 0, -30));
        robot.rangeDistance = 10;
        var health = player.GetComponent<HealthScript>();
        Engine.Contact(robot.gameObject, player);
        Assert.Equal(100, health.currentHealth);
        Engine.Run(1f);
        Assert.True(robot.isStartTracking && robot.isReached);
        Assert.True(Distance(robot, player.transform) <= 4);
        Engine.Run(2.5f);
        Engine.Contact(robot.gameObject, player);
        Assert.Equal(90, health.currentHealth);
    }

    [Fact]
    public void WithoutWaypointsItIdlesOnceThePlayerGetsAway()
    {
        var robot = Robot(new Vector3(0, 0, 2));
        // Tracking starts with the player at 2 and stops at 10; with no waypoints, the robot idles
        // instead of patrolling.
        Engine.Run(0.5f);
        Assert.True(robot.isStartTracking);
        player.transform.position = new Vector3(0, 0, 10);
        Engine.Run(0.5f);
        Assert.False(robot.isStartTracking || robot.isPatrolling);
        Assert.True(robot.GetComponent<Animation>().IsPlaying("Idle"));

        // Nor does it patrol once the player it chased is dead.
        player.transform.position = new Vector3(0, 0, 2);
        Engine.Run(0.5f);
        player.transform.position = new Vector3(0, 0, 4);
        player.GetComponent<HealthScript>().Damage(1000);
        Engine.Run(7f);
        Assert.False(robot.isStartTracking || robot.isPatrolling);
    }

    [Fact]
    public void StandsAndFiresOneShotAtATimeFromAfar()
    {
        var robot = Robot(new Vector3(0, 0, 30));
        // Counts live shot clones by name: none by 2.9 seconds, one by 3.1 and still one at 6.2,
        // while the robot stays at the origin.
        int Shots() => Object.FindObjectsOfType<Transform>().Count(t => t.name == "Shot(Clone)");
        Engine.Run(2.9f);
        Assert.Equal(0, Shots());
        Engine.Run(0.2f);
        Assert.Equal(1, Shots());
        Engine.Run(3.1f);
        Assert.Equal(1, Shots());
        Assert.Equal(new Vector3(), robot.transform.position);
    }

    [Fact]
    public void HitsLowerItsHealthUntilDeathCompletesTheLevel()
    {
        // Level 1 played while progress stands at level 2: the robot keeps its own health.
        Constant.currentLevel = 2;
        var robot = Robot(new Vector3(0, 0, -500));
        // 100 less 10 leaves 90 and a bar of 0.9. The next 95 goes below zero, kills the robot and
        // completes the level, and 3.1 seconds later its agent is off.
        robot.GotHit(10);
        Assert.Equal(90, robot.currentHealth);
        Assert.Equal(0.9f, robot.RoboHealthFrontImage.fillAmount, 4);
        robot.GotHit(95);
        Assert.True(robot.isDied && Object.FindObjectOfType<GamePlayHud>().LevelCompleteDialog.activeSelf);
        Engine.Run(3.1f);
        Assert.False(robot.GetComponent<NavMeshAgent>().enabled);
    }

    [Fact]
    public void RammingDealsTheSpeedBandOncePerContact()
    {
        var robot = Robot(new Vector3(0, 0, -500), true);
        player.AddComponent<RobotDetection>();
        Engine.Run(Engine.Step);
        var body = player.GetComponent<Rigidbody>();
        // Each speed rams twice before the contact ends, yet counts once: 10 deals nothing, 17
        // deals 6, 25 deals 8 and 40 deals 15, leaving 71.
        foreach (var speed in new[] { 10f, 17f, 25f, 40f })
        {
            body.velocity = new Vector3(speed, 0, 0);
            Engine.Contact(player, robot.gameObject);
            Engine.Contact(player, robot.gameObject);
            Engine.EndContact(player, robot.gameObject);
        }
        Assert.Equal(100 - 6 - 8 - 15, robot.currentHealth);
    }
}
