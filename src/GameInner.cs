/*
 * Runs the in-level flow of a shooter level: Start sets the kill goal for the current LevelScene
 * and shows only that level's enemy group, and Update shows the win panel once
 * Status.targetsKilled reaches the goal and toggles pause on Escape. The public methods restart,
 * go to the main menu, pause and resume, with pausing done by setting Time.timeScale to 0, which
 * Resume and Restart put back to 1.
 */
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;
public class GameInner : MonoBehaviour
{
    public GameObject pausebutton;
    public GameObject pausepanel;
    public GameObject gameoverpanel;
    public GameObject gamewinpanel;
    /// <summary>
    /// Kills needed to win; starts at 4 and Start overwrites it for levels 1 to 10, so any other
    /// level keeps whatever value was last set.
    /// </summary>
    public static int targetToBeKilled = 4;
    private bool ispause;
    /// <summary>
    /// One enemy group per level in order: level n activates Enemy[n - 1], so level 3 uses
    /// Enemy[2], and the array needs at least as many entries as the highest level played.
    /// </summary>
    public GameObject[] Enemy;


    void Start()
    {
        // Diagnostic output only, reporting whether the Level2 unlock key is stored.
        if (!PlayerPrefs.HasKey("Level2"))
        {
            print("keydeletedingameplay"); 
        }
        if (PlayerPrefs.HasKey("Level2"))
        {
            print("keyvalueingameplay");
        }

        // Each level branch sets its goal (4, 6, 9, 16, 20, 24, 25, 30, 35, 40 for levels 1 to
        // 10), hides every group and shows this level's.
        if (LevelScene.currentScene == 1)
        {
            targetToBeKilled = 4;
            for (int i = 0; i < Enemy.Length; i++)
            {
                Enemy[i].SetActive(false);
            }
            
            Enemy[LevelScene.currentScene - 1].SetActive(true);

        } else if (LevelScene.currentScene == 2)
        {
            targetToBeKilled = 6;
            for (int i = 0; i < Enemy.Length; i++)
            {
                Enemy[i].SetActive(false);
            }
            Enemy[LevelScene.currentScene - 1].SetActive(true);

        }
        else if (LevelScene.currentScene == 3)
        {
            targetToBeKilled = 9;
            for (int i = 0; i < Enemy.Length; i++)
            {
                Enemy[i].SetActive(false);
            }
            Enemy[LevelScene.currentScene - 1].SetActive(true);

        }
        else if (LevelScene.currentScene == 4)
        {
            targetToBeKilled = 16;
            for (int i = 0; i < Enemy.Length; i++)
            {
                Enemy[i].SetActive(false);
            }
            Enemy[LevelScene.currentScene - 1].SetActive(true);

        }
        else if (LevelScene.currentScene == 5)
        {
            targetToBeKilled = 20;
            for (int i = 0; i < Enemy.Length; i++)
            {
                Enemy[i].SetActive(false);
            }
            Enemy[LevelScene.currentScene - 1].SetActive(true);
        }
        else if (LevelScene.currentScene == 6)
        {
            targetToBeKilled = 24;
            for (int i = 0; i < Enemy.Length; i++)
            {
                Enemy[i].SetActive(false);
            }
            Enemy[LevelScene.currentScene - 1].SetActive(true);
        }
        else if (LevelScene.currentScene == 7)
        {
            targetToBeKilled = 25;
            for (int i = 0; i < Enemy.Length; i++)
            {
                Enemy[i].SetActive(false);
            }
            Enemy[LevelScene.currentScene - 1].SetActive(true);
        }
        else if (LevelScene.currentScene == 8)
        {
            targetToBeKilled = 30;
            for (int i = 0; i < Enemy.Length; i++)
            {
                Enemy[i].SetActive(false);
            }
            Enemy[LevelScene.currentScene - 1].SetActive(true);
        }
        else if (LevelScene.currentScene == 9)
        {
            targetToBeKilled = 35;
            for (int i = 0; i < Enemy.Length; i++)
            {
                Enemy[i].SetActive(false);
            }
            Enemy[LevelScene.currentScene - 1].SetActive(true);
        }
        else if (LevelScene.currentScene == 10)
        {
            targetToBeKilled = 40;
            for (int i = 0; i < Enemy.Length; i++)
            {
                Enemy[i].SetActive(false);
            }
            Enemy[LevelScene.currentScene - 1].SetActive(true);
        }

        // All panels start hidden, whichever branch ran.
        pausepanel.SetActive(false);
        gameoverpanel.SetActive(false);
        gamewinpanel.SetActive(false);
    }

    void Update()
    {
        // The win panel shows once the kills reach targetToBeKilled. Only level 1 stores an
        // unlock here, writing 2 under Level2.
        if (Status.targetsKilled >= targetToBeKilled)
        {
            gamewinpanel.SetActive(true);
            if (LevelScene.currentScene == 1)
            {
                PlayerPrefs.SetInt("Level2", LevelScene.currentScene + 1);
                PlayerPrefs.Save();
            }

        }

        // Update still runs at timeScale 0, so Escape can also resume; ispause decides which way
        // it toggles.
        if (Input.GetKeyDown(KeyCode.Escape) && !ispause)
        {
            Pause();
        }
        else if (Input.GetKeyDown(KeyCode.Escape) && ispause)
        {
            Resume();
        }
    }

    void OnCollisionEnter(Collision collision)
    {

       
    }
    public void Restart()
    {
        // Reloads the current scene unpaused. Static fields such as targetToBeKilled keep their
        // values across the reload.
        Time.timeScale = 1;
        Application.LoadLevel(Application.loadedLevel);
    }
    public void MainMenu()
    {
        // Loads build index 0, leaving Time.timeScale as it is.
        Application.LoadLevel(0);
    }
    public void Pause()
    {
        // A timeScale of 0 halts physics steps and scaled-time Invoke timers, such as the enemies'
        // delayed turns and shots.
        Time.timeScale = 0;
        ispause = true;
        pausepanel.SetActive(true);
    }

    public void Resume()
    {
        Time.timeScale = 1;
        ispause = false;
        pausepanel.SetActive(false);
    }
}
