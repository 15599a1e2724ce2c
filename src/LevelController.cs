/*
 * Runs one wave. Start picks the level, the number of spawns and the number of kills to wait for.
 * Update spawns enemies on a cooldown at random columns above the screen. Once enough kills arrive
 * through EnemyKilled while the player still has health, it raises the static level and requests
 * the next scene.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelController : MonoBehaviour
{
    public static double currentLevel;
    public static object GetActiveScene { get; internal set; }
    private int spawnNumber;
    private int enemyCounter;
    private Vector2 lastSpawnPos;
    public float cooldown;
    public GameObject asteroid;
    public GameObject spaceBabRigHan;
    public GameObject josephine;
    Quaternion dir;
    Vector2 pos;

    public GameObject sceneManager;
    public GameObject gameManager;
    public GameObject uIManager;
    private SceneController sceneScript;
    private GameController gameScript;
    private HUDController hUDScript;
    private HealthController healthScript;
    private string sceneName;
    
    

    // Start is called before the first frame update
    void Start()
    {
        if(sceneManager == null)
        {
            sceneManager = GameObject.Find("Scene Manager");
        }
        if (gameManager == null)
        {
            gameManager = GameObject.Find("Game Manager");
        }
        if(uIManager == null)
        {
            uIManager = GameObject.Find("UI Manager");
        }

        gameScript = gameManager.GetComponent<GameController>();
        sceneScript = sceneManager.GetComponent<SceneController>();
        hUDScript = uIManager.GetComponent<HUDController>();
        healthScript = uIManager.GetComponent<HealthController>();

        // A saved level of 0 means nothing is stored yet, so play starts at level 3.
        if (gameScript.GetSavedLevel() == 0)
        {
            currentLevel = 3;
        }
        else
        {
            currentLevel = gameScript.savedLevel;
        }
        sceneName = sceneScript.GetCurrentScene().name;
        
        // Every seventh level and the SpaceBaby scene use 7 spawns and 6 required kills; otherwise
        // level 4, for example, gives 12 of each.
        if(currentLevel % 7 == 0 || sceneName.Equals("SpaceBaby")) {
            spawnNumber = 7;
            enemyCounter = 6;
        }
        else
        {
            spawnNumber = (int)currentLevel * 3;
            enemyCounter = spawnNumber;
        }
        cooldown = 0;
        // The Fun scene overrides either case with 500 spawns and 500 kills.
        if(sceneName == "Fun")
        {
            spawnNumber = 500;
            enemyCounter = spawnNumber;
        }
    }

    // Update is called once per frame
    void Update()
    {
        Debug.Log("Spawn: " + spawnNumber);
        Debug.Log("Enemies left: " + enemyCounter);
        if (cooldown > 0)
        {
            cooldown -= Time.deltaTime;
        }

        if (sceneName == "Defense" && spawnNumber > 0 && cooldown <= 0) {
            dir = transform.rotation;

            int randX = UnityEngine.Random.Range(-5, 6);
            // randX runs from -5 to 5 because the int Random.Range excludes its upper bound.
            pos = new Vector2(randX, 7);

            // A roll that repeats the last column is skipped without setting the cooldown, so the
            // next frame rolls again.
            if (pos != lastSpawnPos) {
                if (currentLevel >= 3)
                {
                    // enemytype ranges over 1..currentLevel; at level 5, rolls of 3 to 5 spawn
                    // nothing but still set the cooldown.
                    int enemytype = UnityEngine.Random.Range(1, (int)currentLevel + 1);

                    if(enemytype == 2)
                    {
                        SpawnEnemyTwo();
                        // A two-part enemy uses two spawns, matching the two kills it yields.
                        spawnNumber = spawnNumber - 2;
                    }

                    if(enemytype == 1)
                    {
                        SpawnEnemyOne();
                        spawnNumber = spawnNumber - 1;
                    }
                    
                }
                else
                {
                    SpawnEnemyOne();
                }


                lastSpawnPos = pos;
                // At level 4 the cooldown is 10 / (2 + 1), about 3.33 seconds; higher levels
                // shorten it.
                cooldown = 10 / (Mathf.Sqrt((float)currentLevel) + 1);
            }
        }

        if(sceneName == "Fun" && spawnNumber > 0 && cooldown <= 0)
        {
            dir = transform.rotation;

            int randX = UnityEngine.Random.Range(-5, 6);
            pos = new Vector2(randX, 7);
            SpawnEnemyOne();
            spawnNumber = spawnNumber - 1;

            cooldown = 1;
        }

        if(enemyCounter <= 0 && healthScript.GetHealthLeft() > 0)
        {
            Debug.Log("YOU SURVIVED");
            Wait(1);
            currentLevel = currentLevel + 1;
            Debug.Log("New Level " + currentLevel);

            // For example, moving from level 6 to 7 loads the boss scene, and moving from 7 to 8
            // loads Defense.
            if(currentLevel % 7 == 0)
            {
                sceneScript.ChangeScene("Boss");
            }
            else
            {
                sceneScript.ChangeScene("Resume");
            }
            // This runs after the level is raised, so the game manager stores the new level.
            gameScript.EndLevel();
        }
    }

    IEnumerator Wait(float time)
    {
        yield return new WaitForSeconds(time);
    }

    private void SpawnEnemyOne()
    {
        Instantiate(asteroid, pos, dir);
    }

    private void SpawnEnemyTwo()
    {
        Instantiate(josephine, pos, dir);
    }

    public void EnemyKilled()
    {
        enemyCounter--;
    }

}
