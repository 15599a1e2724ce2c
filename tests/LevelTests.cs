/*
 * Checks the level flow: how many enemies a level spawns, its first cooldown, when a clear logs
 * "YOU SURVIVED" and saves the next level, the boss level, the Fun scene's spawns and the health
 * HUD. Clears are forced with Kill, which calls the Level Manager's EnemyKilled once per enemy.
 * Results are read from the log through Last and Log.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : Scene
{
    [Fact]
    public void LevelSpawnsClearsAndLoadsTheNextLevel()
    {
        Game.Start("Defense");
        Game.Play(1);
        LevelController level = Script<LevelController>("Level Manager");
        Assert.Equal("9", Last("Spawn: "));
        // Level 3 spawns 9 enemies, and its first cooldown is 10 / (sqrt 3 + 1), about 3.66.
        Assert.Equal(10 / (Mathf.Sqrt(3) + 1), level.cooldown, 2);
        Game.Play(2000);
        // After 2000 frames every Enemy-tagged object lies within x -5.5 to 5.5 and at or below y
        // = 7, and the logged spawns left have dropped below 9.
        foreach (GameObject enemy in Engine.objects.Where(o => o.CompareTag("Enemy")))
        {
            Assert.InRange(enemy.transform.position.x, -5.5f, 5.5f);
            Assert.True(enemy.transform.position.y <= 7);
        }
        Assert.True(int.Parse(Last("Spawn: ")) < 9);

        // Killing all but one of the remaining enemies must not clear the level. The last kill
        // does: it saves level 4 and reloads Defense with a new Level Manager that spawns 12,
        // three per level as 9 was for level 3.
        Kill(int.Parse(Last("Enemies left: ")) - 1);
        Game.Play(1);
        Assert.DoesNotContain("YOU SURVIVED", Log);
        Kill(1);
        Game.Play(2);
        Assert.Contains("YOU SURVIVED", Log);
        Assert.Contains("Saved Level: 4", Log);
        Assert.Equal("Defense", ActiveScene);
        Assert.NotSame(level, Script<LevelController>("Level Manager"));
        Assert.Equal("12", Last("Spawn: "));
    }

    [Fact]
    public void EverySeventhLevelIsTheBossWithSevenSpawnsAndSixKills()
    {
        Game.Start("Defense");
        // Setting savedLevel to 6 before the first frame makes this level 6, which needs 18 kills.
        // Clearing it loads SpaceBaby as level 7, with 7 spawns and 6 kills needed, and clearing
        // that returns to Defense with level 8 saved.
        GameController.Instance.savedLevel = 6;
        Game.Play(1);
        Kill(18);
        Game.Play(2);
        Assert.Equal("SpaceBaby", ActiveScene);
        Assert.Equal(7, LevelController.currentLevel);
        Assert.Equal("7", Last("Spawn: "));
        Assert.Equal("6", Last("Enemies left: "));
        Kill(6);
        Game.Play(2);
        Assert.Equal("Defense", ActiveScene);
        Assert.Equal(8, GameController.Instance.savedLevel);
    }

    [Fact]
    public void NoClearWhileHealthIsZero()
    {
        Game.Start("Defense");
        Game.Play(1);
        // Losing 5 health, the full five hearts, leaves none, so 9 kills and 10 frames later
        // nothing has cleared and the level is still 3.
        Script<HealthController>("UI Manager").loseHealth(5);
        Kill(9);
        Game.Play(10);
        Assert.DoesNotContain("YOU SURVIVED", Log);
        Assert.Equal(3, LevelController.currentLevel);
    }

    [Fact]
    public void FunSpawnsAnAsteroidEverySecond()
    {
        Game.Start("Fun");
        Game.Play(1);
        // Fun spawns one asteroid on its first frame and logs 500 both for spawns and for enemies
        // left; 61 more frames bring the second.
        Assert.Equal(1, Count("Asteroid(Clone)"));
        Assert.Equal("500", Last("Spawn: "));
        Assert.Equal("500", Last("Enemies left: "));
        Game.Play(61);
        Assert.Equal(2, Count("Asteroid(Clone)"));
    }

    [Fact]
    public void HudShowsFiveHeartsAndHealthRunsOut()
    {
        Game.Start("Defense");
        Game.Play(1);
        HealthController health = Script<HealthController>("UI Manager");
        Assert.True(health.enabled);
        var hearts = Engine.objects.Where(o => o.name == "Heart Pill(Clone)").Select(o => o.transform.position).ToList();
        Assert.Equal(5, hearts.Count);
        for (int i = 0; i < 5; i++)
        {
            // The hearts are expected in spawn order, 0.625 apart from x = -5.5 at y = -4.25, so
            // the fifth sits at x = -3.
            Assert.Equal(-5.5f + i * 0.625f, hearts[i].x, 4);
            Assert.Equal(-4.25f, hearts[i].y, 4);
        }
        // Losing 2 leaves 3 and logs no "Die"; losing the other 3 logs "Die" on the next frame.
        health.loseHealth(2);
        Assert.Equal(3, health.GetHealthLeft());
        Game.Play(1);
        Assert.DoesNotContain("Die", Log);
        health.loseHealth(3);
        Game.Play(1);
        Assert.Contains("Die", Log);
    }
}
