/*
 * Drives the menus with the Cancel input and with Game.Click strings such as "Main Menu.SetActive
 * false". It checks which menus are active, MenuController.isPaused, Time.timeScale, the event
 * system's selection and the active scene. The last test checks that the Game, Scene and
 * Persistent managers are the same objects after a scene load, and that a saved level carries
 * across a scene change.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class MenuTests : Scene
{
    /// <summary>
    /// The selected object's name, or null when nothing is selected.
    /// </summary>
    static string Selected => EventSystem.current.currentSelectedGameObject?.name;

    [Fact]
    public void MainMenuOptionsCancelStartAndQuit()
    {
        Game.Start("MainMenu");
        // Cancel on the main menu must neither pause nor show the Pause Menu.
        Game.Play(1, "Cancel");
        Game.Play(1);
        Assert.False(MenuController.isPaused);
        Assert.False(Obj("Pause Menu").activeSelf);

        Game.Click("Main Menu.SetActive false");
        Game.Click("Options Menu.SetActive true");
        // After the clicks that open the options menu, OpenOptionsMenu moves the selection to the
        // Back Button.
        Game.Click("Menu.OpenOptionsMenu");
        Assert.Equal("Back Button", Selected);
        // Cancel in the options menu returns to the main menu without pausing; CloseOptionsMenu
        // then selects the Options Button.
        Game.Play(1, "Cancel");
        Game.Play(1);
        Assert.True(Obj("Main Menu").activeSelf);
        Assert.False(Obj("Options Menu").activeSelf);
        Assert.False(MenuController.isPaused);
        Game.Click("Menu.CloseOptionsMenu");
        Assert.Equal("Options Button", Selected);

        // Time.timeScale is set to 0 first, so the test shows that StartGame restores it to 1 as
        // well as loading Defense.
        Time.timeScale = 0;
        Game.Click("Menu.StartGame");
        Game.Play(1);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("Defense", ActiveScene);
        Game.Click("Menu.QuitGame");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void CancelPausesFreezesAndResumes()
    {
        Game.Start("Defense");
        Game.Play(1, "Fire1");
        Game.Play(1, "Cancel");
        Game.Play(1);
        // The bullet fired one frame before the pause must not move during 60 paused frames, and
        // must move again once Cancel resumes.
        Vector3 bullet = Obj("Bullet(Clone)").transform.position;
        Game.Play(60);
        Assert.True(Obj("Pause Menu").activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal("Resume Button", Selected);
        Assert.Contains("Yo pause the game please!", Log);
        Assert.Equal(bullet, Obj("Bullet(Clone)").transform.position);

        Game.Play(1, "Cancel");
        Game.Play(2);
        Assert.False(Obj("Pause Menu").activeSelf);
        Assert.Equal(1, Time.timeScale);
        Assert.Contains("Yo unpause the game please!", Log);
        Assert.NotEqual(bullet, Obj("Bullet(Clone)").transform.position);
    }

    [Fact]
    public void CancelFromOptionsGoesBackToPauseThenResumeAndMainMenu()
    {
        Game.Start("Defense");
        Game.Play(1, "Cancel");
        Game.Play(1);
        // Reaching options from the pause menu, Cancel goes back to the pause menu and the game
        // stays paused.
        Game.Click("Pause Menu.SetActive false");
        Game.Click("Options Menu.SetActive true");
        Game.Play(1, "Cancel");
        Game.Play(1);
        Assert.True(Obj("Pause Menu").activeSelf);
        Assert.False(Obj("Options Menu").activeSelf);
        Assert.True(MenuController.isPaused);
        Assert.Equal(0, Time.timeScale);

        Game.Click("Menu.ResumeGame");
        Assert.False(MenuController.isPaused);
        Assert.Equal(1, Time.timeScale);
        // GoToMainMenu loads MainMenu, after which PersistentManager.Instance.Value is expected to
        // be 1.
        Game.Click("Scene Manager.GoToMainMenu");
        Game.Play(1);
        Assert.Equal("MainMenu", ActiveScene);
        Assert.Equal(1, PersistentManager.Instance.Value);
    }

    [Fact]
    public void ManagersSurviveSceneLoadsAndCarryTheSavedLevel()
    {
        Game.Start("MainMenu");
        Game.Play(1);
        GameController game = GameController.Instance;
        SceneController scenes = SceneController.Instance;
        PersistentManager persistent = PersistentManager.Instance;
        Game.Click("Menu.StartGame");
        Game.Play(2);
        Assert.Equal("Defense", ActiveScene);
        Assert.Same(game, Script<GameController>("Game Manager"));
        Assert.Same(scenes, Script<SceneController>("Scene Manager"));
        Assert.Same(persistent, Script<PersistentManager>("Persistent Manager"));
        // A product of 1 means there is exactly one of each manager after the load.
        Assert.Equal(1, Count("Game Manager") * Count("Scene Manager") * Count("Persistent Manager"));

        // Level 5 is set directly, saved by EndLevel, and survives the "Resume" scene change,
        // after which the new level spawns 15.
        LevelController.currentLevel = 5;
        game.EndLevel();
        scenes.ChangeScene("Resume");
        Game.Play(2);
        Assert.Contains("Saved Level: 5", Log);
        Assert.Equal(5, LevelController.currentLevel);
        Assert.Equal("15", Last("Spawn: "));
    }
}
