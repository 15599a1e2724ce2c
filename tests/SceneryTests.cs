/*
 * Checks the scrolling backgrounds through the texture offset of each mesh's material, and the
 * Attack scene's spider turret. For the turret it covers walking, the leg animation, the camera
 * following it, and the sprite swapping between a straight and an angled image by rotation.
 */
using UnityEngine;
using Xunit;

public class SceneryTests : Scene
{
    static Vector2 Offset(string name) => Script<MeshRenderer>(name).material.mainTextureOffset;

    [Fact]
    public void BackgroundsScrollWithTimeAndParallax()
    {
        Game.Start("Defense");
        Game.Play(120, "Horizontal");
        // After 120 frames the background offset is (0, 0.2), which is 0.1 per 60 frames. The
        // distant background is a quarter of the ship's position plus 0.1 on y, half the near
        // rate.
        Near(new Vector2(0, 0.2f), Offset("Background"));
        Vector3 ship = Obj("Spaceship").transform.position;
        Near(new Vector2(ship.x / 4, ship.y / 4 + 0.1f), Offset("Distant Background"));

        Game.Start("SpaceBaby");
        Game.Play(300);
        BackgroundController background = Script<BackgroundController>("Background");
        // In SpaceBaby the speed multiplier is 6 by frame 300 and 10 by frame 900. The offset is 5
        // times the multiplier over 10, which gives 3 at a multiplier of 6.
        Assert.Equal(6, background.speedMultiplier, 1);
        Assert.Equal(5 * background.speedMultiplier / 10, Offset("Background").y, 3);
        Game.Play(600);
        Assert.Equal(10, background.speedMultiplier, 0);
    }

    [Fact]
    public void SpiderTurretWalksTurnsAndIsFollowed()
    {
        Game.Start("Attack");
        Game.Play(30, "Horizontal Left");
        Transform turret = Obj("Spider Turret").transform;
        // After 30 frames of Horizontal Left the turret and the legs are at x = 1, with the camera
        // centred on the turret at z = -10.
        Assert.Equal(1, turret.position.x, 3);
        Assert.Equal(1, Obj("Spider Legs").transform.position.x, 1);
        Near(new Vector2(turret.position.x, turret.position.y), Obj("Main Camera").transform.position);
        Assert.Equal(-10, Obj("Main Camera").transform.position.z);
        // Leg 3 plays SpiderWalk while walking. It stays enabled 20 frames after the input stops
        // and is off 15 frames later.
        Animator leg = Script<Animator>("Leg 3");
        Assert.True(leg.enabled);
        Assert.Equal("SpiderWalk", leg.state);
        Near(new Vector2(0.25f, -0.5f + 0.025f), Offset("Distant Background"));

        Game.Play(20);
        Assert.True(leg.enabled);
        Game.Play(15);
        Assert.False(leg.enabled);
        Game.Play(50, "Horizontal Right");
        // Fifty frames of Horizontal Right turn the turret to 350 degrees while x stays at 1.
        Assert.Equal(350, turret.rotation.eulerAngles.z, 2);
        Assert.Equal(1, turret.position.x, 3);
    }

    [Fact]
    public void TurretSpriteIsStraightNearRightAnglesAndAngledNearDiagonals()
    {
        Game.Start("Attack");
        Transform turret = Obj("Spider Turret").transform;
        SpriteController sprite = Script<SpriteController>("Turret Sprite");
        // The tested angles up to 29 degrees from a right angle keep the straight sprite at the
        // turret's own rotation.
        foreach (float z in new float[] { 10, 29, 61, 90, 119, 151, 180, 209, 241, 270, 299, 331, 350 })
        {
            turret.rotation = Quaternion.Euler(0, 0, z);
            Game.Play(1);
            Assert.Equal(sprite.turStraight, Script<SpriteRenderer>("Turret Sprite").sprite);
            Assert.Equal(z, Obj("Turret Sprite").transform.rotation.eulerAngles.z, 2);
        }
        // Angles 31 to 59 degrees past a right angle use the angled sprite, turned a further 45
        // degrees, so 329 gives (329 + 45) % 360 = 14.
        foreach (float z in new float[] { 31, 45, 59, 121, 149, 211, 239, 301, 329 })
        {
            turret.rotation = Quaternion.Euler(0, 0, z);
            Game.Play(1);
            Assert.Equal(sprite.turAngle, Script<SpriteRenderer>("Turret Sprite").sprite);
            Assert.Equal((z + 45) % 360, Obj("Turret Sprite").transform.rotation.eulerAngles.z, 2);
        }
    }
}
