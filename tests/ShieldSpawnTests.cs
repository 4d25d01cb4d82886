/*
 * Checks the shield's charges and theme and the rules of the meteor, weapon-pickup and enemy
 * spawners. Each fact starts with Boot and Game, then advances time with Step (frames) or Run
 * (seconds). It inspects the scene through Find and FindObjectsOfType, or reads the log. Two facts
 * deactivate the object Game returns before letting time run.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static G;
using Object = UnityEngine.Object;

/// <summary>The shield's charges and look and the spawners' rules.</summary>
public class ShieldSpawnTests
{
    [Fact]
    public void ShieldOfZeroChargesIsGoneAtOnceWithItsIcons()
    {
        Boot();
        Game();
        Step();
        // With no shield pref set, neither the shield clone nor its first icon may exist after one
        // frame.
        Assert.Null(Find("Shield(Clone)"));
        Assert.Null(Find("ShieldIcon1"));
    }

    [Fact]
    public void ShieldLookFollowsTheOption()
    {
        Boot();
        PlayerPrefs.SetInt("shield", 1);
        PlayerPrefs.SetInt("shieldAnimacion", 0);
        Game();
        // shield 1 with shieldAnimacion 0 must pick ShieldTheme2, not ShieldTheme1.
        Assert.NotNull(Find("ShieldTheme2"));
        Assert.Null(Find("ShieldTheme1"));
    }

    [Fact]
    public void NoPickupSpawnsWhileAllWeaponsAreLocked()
    {
        Boot();
        Game().gameObject.SetActive(false);
        Run(12);
        Assert.Empty(Object.FindObjectsOfType(typeof(Weapons)));
        // After 12 seconds no Weapons object may exist, and the spawner must have logged the
        // locked message instead.
        Assert.Contains("All Weapons are locked", Log.ToString());
    }

    [Fact]
    public void SpawningStopsAtGameOver()
    {
        Boot();
        Game();
        Run(2.5f);
        // The meteor count after 2.5 s is the baseline; ten seconds later it must be unchanged.
        int meteors = Object.FindObjectsOfType(typeof(Meteor)).Length;
        Run(10);
        Assert.Equal(meteors, Object.FindObjectsOfType(typeof(Meteor)).Length);
    }

    [Fact]
    public void EnemiesComeFromAlternatingEdgesAtShrinkingIntervals()
    {
        Boot();
        Game().gameObject.SetActive(false);
        float start = Time.time;
        var seen = new HashSet<Enemy>();
        var sides = new List<float>();
        var times = new List<float>();
        for (int i = 0; i < 1500; i++)
        {
            Step();
            // seen.Add returns true only for an enemy not met before, so each enemy is recorded
            // once, in the frame it first appears.
            foreach (Enemy e in Object.FindObjectsOfType(typeof(Enemy)).Cast<Enemy>().Where(seen.Add))
            {
                sides.Add(e.transform.position.x);
                if (e.name == "Enemy1(Clone)") times.Add(Time.time);
            }
        }
        // The sign of each spawn x gives the edge: the first five enemies must alternate right,
        // left, right, left, right.
        Assert.Equal(new[] { 1, -1, 1, -1, 1 }, sides.Select(x => System.Math.Sign(x)));
        // The first Enemy1 must appear about 8 s after the start. The second gap must be shorter
        // than the first, and the first gap under 10 s.
        Assert.InRange(times[0] - start, 7.9f, 8.1f);
        Assert.True(times[2] - times[1] < times[1] - times[0] && times[1] - times[0] < 10);
    }

    [Fact]
    public void EnemyGunsAimStraightAndHomingShotsAtTheShip()
    {
        Boot();
        Player p = Game();
        p.speedForce = 0; // the ship holds still
        SpawnerEnemy spawner = Get<SpawnerEnemy>();
        // One enemy goes to the upper right and the other to the lower left. After 2.6 s both
        // kinds of enemy bullet must exist.
        Spawn(spawner.Enemies[0], 4, 2);
        Spawn(spawner.Enemies[1], -4, -2);
        Run(2.6f);
        Vector3 ship = p.transform.position;
        Transform straight = Find("EnemyBullet(Clone)").transform;
        Vector2 aim = ((Vector2)(ship - straight.position)).normalized;
        Vector2 flight = straight.GetComponent<Rigidbody2D>().velocity.normalized;
        // The straight bullet's direction of flight must match the direction to the still ship
        // within 0.05.
        Assert.True(Vector3.Distance(aim, flight) < 0.05f);
        Transform homing = Find("EnemyBulletHoming(Clone)").transform;
        float before = Vector3.Distance(homing.position, ship);
        Step(5);
        // Five frames later the homing bullet must be at least 0.2 closer to the ship.
        Assert.True(Vector3.Distance(homing.position, ship) < before - 0.2f);
    }
}
