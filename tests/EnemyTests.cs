/*
 * Checks enemy behaviour in the Defense and SpaceBaby scenes. Each test starts its scene, spawns
 * asteroids, Josephine pieces or the boss hand directly, and fires bullets at chosen points with
 * Shoot. It then reads positions, velocities, which objects are left in Engine.objects and the
 * last logged "Enemies left: " count. Most Defense tests first call DefenseWithoutSpawns, so only
 * the test's own enemies are on screen.
 */
using UnityEngine;
using Xunit;

public class EnemyTests : Scene
{
    /// <summary>
    /// Spawns the prefab held in the Spaceship's CannonController bullet field at (x, y), so a shot
    /// lands exactly where the test needs it without steering the ship.
    /// </summary>
    static GameObject Shoot(float x, float y) => Spawn(Script<CannonController>("Spaceship").bullet, x, y);

    /// <summary>Defense after its first frame, its Level Manager held from spawning more.</summary>
    static LevelController DefenseWithoutSpawns()
    {
        Game.Start("Defense");
        Game.Play(1);
        LevelController level = Script<LevelController>("Level Manager");
        // Setting the cooldown after Play(1) overrides the value the level sets on its first
        // frame, and 1000 keeps it from spawning during the test.
        level.cooldown = 1000;
        return level;
    }

    [Fact]
    public void AsteroidsFallAndCountAKillOnlyWhenShot()
    {
        LevelController level = DefenseWithoutSpawns();
        GameObject missed = Spawn(level.asteroid, 3, -4);
        GameObject shot = Spawn(level.asteroid, -3, 0);
        Game.Play(30);
        // The asteroid spawned at y = 0 has fallen 0.5 in 30 frames, so the bullet is aimed at y =
        // -0.5.
        Assert.Equal(-0.5f, shot.transform.position.y, 2);
        Shoot(-3, -0.5f);
        Game.Play(31);
        // The asteroid spawned at y = -4 is expected gone without being shot, yet the logged count
        // only drops from 9 to 8, so only the shot one counts as a kill.
        Assert.DoesNotContain(missed, Engine.objects);
        Assert.DoesNotContain(shot, Engine.objects);
        Assert.True(Count("Explosion(Clone)") >= 1);
        Assert.Equal("8", Last("Enemies left: "));
    }

    [Fact]
    public void JosephineSplitsWithoutAKillAndEachPartCountsOne()
    {
        LevelController level = DefenseWithoutSpawns();
        GameObject whole = Spawn(level.josephine, -2, 3);
        Game.Play(60);
        // In 60 frames Josephine falls one unit and turns to 359.4 degrees, which puts it where
        // the bullet fired at (-2, 2) will meet it.
        Assert.Equal(2, whole.transform.position.y, 2);
        Assert.Equal(359.4f, whole.transform.rotation.eulerAngles.z, 2);
        Shoot(-2, 2);
        Game.Play(2);
        Assert.DoesNotContain(whole, Engine.objects);
        GameObject head = Obj("Josephine Head(Clone)"), body = Obj("Josephine Body(Clone)");
        // The count stays at 9: the whole Josephine is removed without a kill, and a head and a
        // body appear in its place.
        Assert.Equal("9", Last("Enemies left: "));
        float bodyFall = body.GetComponent<Rigidbody2D>().velocity.magnitude;
        // The body leaves the split falling faster than 6 and slows over the next 20 frames, while
        // the head speeds up; only the direction of each change is checked.
        Assert.True(bodyFall > 6);
        float headSpeed = head.GetComponent<Rigidbody2D>().velocity.magnitude;
        Game.Play(20);
        Assert.True(body.GetComponent<Rigidbody2D>().velocity.magnitude < bodyFall);
        Assert.True(head.GetComponent<Rigidbody2D>().velocity.magnitude > headSpeed);

        Shoot(head.transform.position.x, head.transform.position.y);
        Shoot(body.transform.position.x, body.transform.position.y);
        Game.Play(2);
        Assert.DoesNotContain(head, Engine.objects);
        Assert.DoesNotContain(body, Engine.objects);
        // Each part counts one kill when shot, taking the count from 9 to 7.
        Assert.Equal("7", Last("Enemies left: "));
    }

    [Fact]
    public void JosephineHeadTiltsTowardsTheCentreBySide()
    {
        Game.Start("Defense");
        Game.Play(1);
        GameObject prefab = Script<LevelController>("Level Manager").josephine.GetComponent<JosephineController>().josephineHead;
        GameObject left = Spawn(prefab, -2, 3), right = Spawn(prefab, 2, 3);
        Game.Play(1);
        // One frame after spawning unrotated, the head at x = -2 has turned to 315.5 degrees and
        // the one at x = 2 to 44.5, mirror images (360 - 44.5 = 315.5), and both are falling.
        Assert.Equal(315.5f, left.transform.rotation.eulerAngles.z, 2);
        Assert.Equal(44.5f, right.transform.rotation.eulerAngles.z, 2);
        Assert.True(left.GetComponent<Rigidbody2D>().velocity.y < 0);
        Assert.True(right.GetComponent<Rigidbody2D>().velocity.y < 0);
    }

    [Fact]
    public void BossHandWaitsDescendsAndLeavesAfterTheWall()
    {
        Game.Start("SpaceBaby");
        // After 300 frames the right hand waits at (-3, 10); 60 frames later it has come down to 9
        // and logged "Move Right Hand".
        Game.Play(300);
        Transform hand = Obj("Space Baby Right Hand").transform;
        Near(new Vector2(-3, 10), (Vector2)hand.position);
        Game.Play(60);
        Assert.Equal(9, hand.position.y, 1);
        Assert.Contains("Move Right Hand", Log);
        // After 840 more frames (1200 in all) it is still above -3.5 and rising at 5, and 120
        // frames after that it is gone.
        Game.Play(840);
        Assert.True(hand.position.y > -3.5f);
        Assert.Equal(5, hand.GetComponent<Rigidbody2D>().velocity.y, 3);
        Game.Play(120);
        Assert.Null(Obj("Space Baby Right Hand"));
    }

    [Fact]
    public void BossHandDiesAfterFiveHits()
    {
        Game.Start("SpaceBaby");
        Game.Play(360);
        Transform hand = Obj("Space Baby Right Hand").transform;
        for (int hit = 1; hit <= 5; hit++)
        {
            // Each hit is expected to lift the hand by 0.5, less the 1/60 it descends in that
            // frame, and to take one from health, which starts at 5 (4 after the first hit).
            float y = hand.position.y;
            Shoot(-3, y);
            Game.Play(1);
            Assert.Equal(y + 0.5f - 1 / 60f, hand.position.y, 3);
            Assert.Equal(5 - hit, hand.GetComponent<SpaceBabyController>().health);
        }
        // With health at 0, the hand is rising at 5 after 300 frames and is gone 120 frames later.
        Game.Play(300);
        Assert.Equal(5, hand.GetComponent<Rigidbody2D>().velocity.y, 3);
        Game.Play(120);
        Assert.Null(Obj("Space Baby Right Hand"));
    }
}
