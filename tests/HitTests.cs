/*
 * Tests of collisions: shots against meteors and their parts, a bouncing shot against walls, and
 * the plasma blast. They also cover drop chances, shadows left at walls and the deleter beyond
 * them. Each test boots, starts play, spawns the objects it needs at set coordinates through
 * Spawn, and checks counts of clone names, texts and whether spawned objects were destroyed.
 */
using UnityEngine;
using Xunit;
using static G;

/// <summary>What shots, blasts, walls and deleters do to what they touch.</summary>
public class HitTests
{
    /// <summary>
    /// A shot breaks the big meteor for 20 points and leaves a MeteorParts object with four
    /// children. A bullet spawned on Part0 removes that part and adds 5, so 20 + 5 = 25.
    /// </summary>
    [Fact]
    public void ShotBigMeteorBreaksIntoFourPartsThatScoreWhenShot()
    {
        Boot();
        Load(1, 2);
        Spawn(Get<Spawner>().bigMeteor, 0, 1.8f);
        Run(0.3f);
        Assert.Equal(0, Count("BigMeteor(Clone)"));
        Assert.Equal(4, Find("MeteorParts(Clone)").transform.childCount);
        Assert.Equal("Score: 20", Txt("Score"));
        Transform part = Find("Part0").transform;
        Spawn(Get<Player>().bullet, part.position.x, part.position.y);
        Step(2);
        Assert.Null(Find("Part0"));
        Assert.Equal("Score: 25", Txt("Score"));
    }

    [Fact]
    public void BounceShotIsSpentOnItsThirdWall()
    {
        Boot();
        Game();
        GameObject shot = Spawn(Get<Player>().bulletBounce, 3, 3);
        // The stand-in does not bounce: the shot is put back below the top wall before each hit.
        for (int wall = 1; wall <= 3; wall++)
        {
            Assert.True(shot != null);
            shot.transform.position = new Vector3(3, 3);
            Run(0.3f);
        }
        // The shot is still alive before each of the three wall hits and gone after the third,
        // leaving one explosion of its own.
        Assert.True(shot == null);
        Assert.Equal(1, Count("BulletBounceExplosion(Clone)"));
    }

    [Fact]
    public void PlasmaGrowsThenExplodesAndItsBlastDestroysWithoutScoring()
    {
        Boot();
        Player p = Game();
        // The ship is switched off so it neither fires nor dies. After 1 s the plasma has grown
        // past x scale 0.9. After a further 1.05 s it is gone and its explosion has taken its
        // place.
        p.gameObject.SetActive(false);
        GameObject plasma = Spawn(p.bulletPlazma, -7, -3, -90);
        Run(1);
        Assert.True(plasma.transform.localScale.x > 0.9f);
        Run(1.05f);
        Assert.True(plasma == null);
        Transform blast = Find("PlazmaExplosion(Clone)").transform;
        // Out of the blast's first reach: only its growing radius can catch the meteor.
        GameObject meteor = Spawn(Get<Spawner>().smallMeteor, blast.position.x, blast.position.y + 1.2f);
        Run(1);
        Assert.True(meteor == null);
        Assert.True(blast == null);
        Assert.True(Count("MeteorExplosion(Clone)") > 0);
        // The meteor blew up, yet the score stays 0: kills by the blast add no points.
        Assert.Equal("Score: 0", Txt("Score"));
    }

    [Fact]
    public void DropChancesDecideAmmoAndCashDrops()
    {
        Boot();
        // cashDrop 100 and pravdepodobnostAmmo -1 are set before the game starts. Two of the three
        // kills are expected to leave a CashDot, and none an AmmoDot.
        PlayerPrefs.SetInt("cashDrop", 100);
        PlayerPrefs.SetInt("pravdepodobnostAmmo", -1);
        Player p = Game();
        p.gameObject.SetActive(false);
        // Dots that already exist are counted first, so only drops from these kills could change
        // the total.
        int dots = Count("AmmoDot(Clone)");
        GameObject[] targets = { Get<Spawner>().bigMeteor, Get<SpawnerEnemy>().Enemies[0], Get<Spawner>().smallMeteor };
        for (int i = 0; i < 3; i++) Spawn(targets[i], 3 * i - 3, 2);
        Step();
        for (int i = 0; i < 3; i++) Spawn(p.bullet, 3 * i - 3, 2);
        Step(2);
        Assert.Equal(2, Count("CashDot(Clone)"));
        Assert.Equal(dots, Count("AmmoDot(Clone)"));
        // The big meteor, the enemy and the small meteor together give 60 points.
        Assert.Equal("Score: 60", Txt("Score"));
    }

    [Fact]
    public void MeteorThroughTwoWallsLeavesOneShadowAndTheDeleterRemovesOneBeyond()
    {
        Boot();
        Game();
        Spawn(Get<Spawner>().smallMeteor, 10.3f, 4.9f); // enters the right and the top wall at once
        Run(1);
        Assert.Equal(1, Count("Shadow(Clone)"));
        // It fades from the sprite's own colour, in and then out.
        SpriteRenderer shadow = Find("Shadow(Clone)").GetComponent<SpriteRenderer>();
        Assert.True(shadow.color.r == 1f && shadow.color.a > 1f);
        Run(3);
        Assert.True(shadow.color.r == 1f && shadow.color.a < 1f);
        // Spawned further right than the first meteor, at x = 11.7. It is expected to be gone two
        // steps later.
        GameObject gone = Spawn(Get<Spawner>().smallMeteor, 11.7f, -1);
        Step(2);
        Assert.True(gone == null);
    }
}
