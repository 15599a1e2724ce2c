/*
 * Checks the spaceship and its cannon in Defense and Fun: movement and tilt under Horizontal and
 * Vertical input, one shot per Fire1 press with a cooldown, bullets flying along the ship's facing
 * and exploding on Enemy-tagged colliders, and firing on every held frame in Fun.
 */
using UnityEngine;
using Xunit;

public class ShipTests : Scene
{
    [Fact]
    public void ShipMovesAndTurnsEachFrame()
    {
        Game.Start("Defense");
        // Ten frames of both inputs put the ship at (0.25, -3.25), tilted to 345 degrees; ten
        // frames of Horizontal=-1 bring x and the tilt back to 0.
        Game.Play(10, "Horizontal", "Vertical");
        Transform ship = Obj("Spaceship").transform;
        Assert.Equal(0.25f, ship.position.x, 4);
        Assert.Equal(-3.25f, ship.position.y, 4);
        Assert.Equal(345, ship.rotation.eulerAngles.z, 3);
        Game.Play(10, "Horizontal=-1");
        Assert.Equal(0, ship.position.x, 4);
        Assert.Equal(0, ship.rotation.eulerAngles.z % 360, 3);
    }

    [Fact]
    public void CannonFiresOncePerPressThenCoolsDown()
    {
        Game.Start("Defense");
        Game.Play(30, "Fire1");
        Assert.Equal(1, Count("Bullet(Clone)"));
        // The single bullet was fired on the first frame and has flown 29 frames at 10 per 60
        // frames from y = -3.5.
        Assert.Equal(-3.5f + 10 * 29 / 60f, Obj("Bullet(Clone)").transform.position.y, 3);
        Game.Play(1);
        // A new press one frame later fires nothing. The first bullet is gone 29 frames on, and
        // the next press fires a bullet from y = -3.5.
        Game.Play(1, "Fire1");
        Assert.Equal(1, Count("Bullet(Clone)"));
        Game.Play(29);
        Assert.Equal(0, Count("Bullet(Clone)"));
        Game.Play(1, "Fire1");
        Assert.Equal(-3.5f, Obj("Bullet(Clone)").transform.position.y, 3);
    }

    [Fact]
    public void BulletsFlyAlongTheFirePointAndExplodeOnEnemies()
    {
        Game.Start("Defense");
        // Turned to 90 degrees, the ship fires left: after 30 frames the bullet is at x = -5 with
        // y unchanged, and it is gone 30 frames later.
        Obj("Spaceship").transform.rotation = Quaternion.Euler(0, 0, 90);
        Game.Play(1, "Fire1");
        Transform bullet = Obj("Bullet(Clone)").transform;
        Game.Play(30);
        Assert.Equal(-10 * 30 / 60f, bullet.position.x, 3);
        Assert.Equal(-3.5f, bullet.position.y, 3);
        Game.Play(30);
        Assert.Null(Obj("Bullet(Clone)"));

        Obj("Spaceship").transform.rotation = Quaternion.Euler(0, 0, 0);
        // An Enemy-tagged collider at (0, -1) stops the next bullet within 15 frames, leaving one
        // explosion that is gone 30 frames later.
        GameObject enemy = new GameObject("Target") { tag = "Enemy" };
        enemy.AddComponent<Collider2D>();
        enemy.transform.position = new Vector3(0, -1, 0);
        Game.Play(1, "Fire1");
        Game.Play(15);
        Assert.Null(Obj("Bullet(Clone)"));
        Assert.Equal(1, Count("Explosion(Clone)"));
        Game.Play(30);
        Assert.Null(Obj("Explosion(Clone)"));
    }

    [Fact]
    public void NoCooldownCannonFiresEveryHeldFrame()
    {
        Game.Start("Fun");
        // In Fun the cannon fires on each of 5 held frames.
        Game.Play(5, "Fire1");
        Assert.Equal(5, Count("Bullet(Clone)"));
    }
}
