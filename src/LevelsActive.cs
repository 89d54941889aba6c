/*
 * Sets up the gameplay scene for the animal and level chosen earlier. Start destroys the object
 * named Sound and activates only the Missions entry whose index equals
 * SelectGameMode.selectedObject. Update then dispatches, on every frame, on that same animal
 * index. The chosen method activates the object at index seletedLevel - 1 in that animal's array.
 * For levels 2 to 5 it also writes the PlayerPrefs flag LevelN_k to 1, where N is the animal index
 * plus 1 and k is the level. LevelMapScript reads those flags to decide between open and lock
 * buttons.
 */
using UnityEngine;

public class LevelsActive : MonoBehaviour
{
    /// <summary>
    /// Level objects per animal: indices 0 to 4 hold levels 1 to 5, and the loops below touch all
    /// five, so each array needs at least five entries.
    /// </summary>
    public GameObject[] Rabbit;
    public GameObject[] Zebar;
    public GameObject[] Fox;
    public GameObject[] Bear;
    /// <summary>
    /// Indexed by SelectGameMode.selectedObject; every entry except the matching one is switched
    /// off in Start.
    /// </summary>
    public GameObject[] Missions;

    /// <summary>
    /// Loop counter kept as a field and shared by the four Active methods.
    /// </summary>
    int index;
	// Use this for initialization
	void Start ()
    {
        // Destroys the object named Sound when this scene starts.
        Destroy(GameObject.Find("Sound"));

        // With selectedObject 2, only Missions[2] stays active; a value outside the array's range
        // leaves every entry inactive.
        for (int x = 0; x < Missions.Length; x++)
        {
            if (x == SelectGameMode.selectedObject)
            {
                Debug.Log("Mission :" + SelectGameMode.selectedObject);
                Missions[x].SetActive(true);
            }
            else
            {
                Missions[x].SetActive(false);
            }
        }
	}
	
	// Update is called once per frame
	void Update ()
    {
        // This runs every frame, so the flag writes and SetActive calls below repeat as long as
        // the level stays selected; a value outside 0 to 3 does nothing.
        if (SelectGameMode.selectedObject == 0)
        {
            ActiveRabbitLevels();
        }
        else if (SelectGameMode.selectedObject == 1)
        {
            ActiveZebraLevels();
        }
        else if (SelectGameMode.selectedObject == 2)
        {
            ActiveFoxLevels();
        }
        else if (SelectGameMode.selectedObject == 3)
        {
            ActiveBearLevels();
        }
	}

    /// <summary>
    /// Each branch turns on Rabbit[level - 1] and turns off the other four; for example, level 3
    /// activates Rabbit[2] and deactivates indices 0, 1, 3 and 4. Level 1 writes no flag, while
    /// levels 2 to 5 set Level1_k to 1.
    /// </summary>
    void ActiveRabbitLevels()
    {
        if (LevelMapScript.seletedLevel == 1)
        {
            for (index = 0; index < 5; index++)
            {
                if (index == LevelMapScript.seletedLevel - 1)
                {
                    Rabbit[index].SetActive(true);
                }
                else
                {
                    Rabbit[index].SetActive(false);
                }
            }
        }
        // This starts a new if chain after the level 1 check, but the tested values exclude each
        // other, so at most one branch runs per call.
        if (LevelMapScript.seletedLevel == 2)
        {
            // PlayerPrefs.SetInt changes the value in memory at once; Unity writes it to disk on
            // PlayerPrefs.Save or when the application quits.
            PlayerPrefs.SetInt("Level1_2", 1);
            for (index = 0; index < 5; index++)
            {
                if (index == LevelMapScript.seletedLevel - 1)
                {
                    Rabbit[index].SetActive(true);
                }
                else
                {
                    Rabbit[index].SetActive(false);
                }
            }
        }
        else if (LevelMapScript.seletedLevel == 3)
        {
            PlayerPrefs.SetInt("Level1_3", 1);
            for (index = 0; index < 5; index++)
            {
                if (index == LevelMapScript.seletedLevel - 1)
                {
                    Rabbit[index].SetActive(true);
                }
                else
                {
                    Rabbit[index].SetActive(false);
                }
            }
        }
        else if (LevelMapScript.seletedLevel == 4)
        {
            PlayerPrefs.SetInt("Level1_4", 1);
            for (index = 0; index < 5; index++)
            {
                if (index == LevelMapScript.seletedLevel - 1)
                {
                    Rabbit[index].SetActive(true);
                }
                else
                {
                    Rabbit[index].SetActive(false);
                }
            }
        }
        else if (LevelMapScript.seletedLevel == 5)
        {
            PlayerPrefs.SetInt("Level1_5", 1);
            for (index = 0; index < 5; index++)
            {
                if (index == LevelMapScript.seletedLevel - 1)
                {
                    Rabbit[index].SetActive(true);
                }
                else
                {
                    Rabbit[index].SetActive(false);
                }
            }
        }
    }
    /// <summary>
    /// Same pattern as ActiveRabbitLevels on the Zebar array, writing the Level2_k flags.
    /// </summary>
    void ActiveZebraLevels()
    {
        if (LevelMapScript.seletedLevel == 1)
        {
            for (index = 0; index < 5; index++)
            {
                if (index == LevelMapScript.seletedLevel - 1)
                {
                    Zebar[index].SetActive(true);
                }
                else
                {
                    Zebar[index].SetActive(false);
                }
            }
        }
        if (LevelMapScript.seletedLevel == 2)
        {
            PlayerPrefs.SetInt("Level2_2", 1);
            for (index = 0; index < 5; index++)
            {
                if (index == LevelMapScript.seletedLevel - 1)
                {
                    Zebar[index].SetActive(true);
                }
                else
                {
                    Zebar[index].SetActive(false);
                }
            }
        }
        else if (LevelMapScript.seletedLevel == 3)
        {
            PlayerPrefs.SetInt("Level2_3", 1);
            for (index = 0; index < 5; index++)
            {
                if (index == LevelMapScript.seletedLevel - 1)
                {
                    Zebar[index].SetActive(true);
                }
                else
                {
                    Zebar[index].SetActive(false);
                }
            }
        }
        else if (LevelMapScript.seletedLevel == 4)
        {
            PlayerPrefs.SetInt("Level2_4", 1);
            for (index = 0; index < 5; index++)
            {
                if (index == LevelMapScript.seletedLevel - 1)
                {
                    Zebar[index].SetActive(true);
                }
                else
                {
                    Zebar[index].SetActive(false);
                }
            }
        }
        else if (LevelMapScript.seletedLevel == 5)
        {
            PlayerPrefs.SetInt("Level2_5", 1);
            for (index = 0; index < 5; index++)
            {
                if (index == LevelMapScript.seletedLevel - 1)
                {
                    Zebar[index].SetActive(true);
                }
                else
                {
                    Zebar[index].SetActive(false);
                }
            }
        }

    }
    /// <summary>
    /// Levels 1 and 2 activate one Fox entry and deactivate the rest. Levels 3 to 5 only activate
    /// Fox[level - 1] and leave the other entries as the scene set them. Levels 2 to 5 write the
    /// Level3_k flags.
    /// </summary>
    void ActiveFoxLevels()
    {
        if (LevelMapScript.seletedLevel == 1)
        {
            for (index = 0; index < 5; index++)
            {
                if (index == LevelMapScript.seletedLevel - 1)
                {
                    Fox[index].SetActive(true);
                }
                else
                {
                    Fox[index].SetActive(false);
                }
            }
        }
        if (LevelMapScript.seletedLevel == 2)
        {
            PlayerPrefs.SetInt("Level3_2", 1);
            for (index = 0; index < 5; index++)
            {
                if (index == LevelMapScript.seletedLevel - 1)
                {
                    Fox[index].SetActive(true);
                }
                else
                {
                    Fox[index].SetActive(false);
                }
            }
        }
        else if (LevelMapScript.seletedLevel == 3)
        {
            PlayerPrefs.SetInt("Level3_3", 1);
            // Level 3 maps to index 2.
            Fox[LevelMapScript.seletedLevel - 1].SetActive(true);
        }
        else if (LevelMapScript.seletedLevel == 4)
        {
            PlayerPrefs.SetInt("Level3_4", 1);
            Fox[LevelMapScript.seletedLevel - 1].SetActive(true);
        }
        else if (LevelMapScript.seletedLevel == 5)
        {
            PlayerPrefs.SetInt("Level3_5", 1);
            Fox[LevelMapScript.seletedLevel - 1].SetActive(true);
        }
    }
    /// <summary>
    /// Every level only activates Bear[level - 1], and no other Bear entry is switched off; levels
    /// 2 to 5 also set Level4_k to 1.
    /// </summary>
    void ActiveBearLevels()
    {
        if (LevelMapScript.seletedLevel == 1)
        {
            Bear[LevelMapScript.seletedLevel - 1].SetActive(true);
        }
        if (LevelMapScript.seletedLevel == 2)
        {
            PlayerPrefs.SetInt("Level4_2", 1);
            Bear[LevelMapScript.seletedLevel - 1].SetActive(true);
        }
        else if (LevelMapScript.seletedLevel == 3)
        {
            PlayerPrefs.SetInt("Level4_3", 1);
            Bear[LevelMapScript.seletedLevel - 1].SetActive(true);
        }
        else if (LevelMapScript.seletedLevel == 4)
        {
            PlayerPrefs.SetInt("Level4_4", 1);
            Bear[LevelMapScript.seletedLevel - 1].SetActive(true);
        }
        else if (LevelMapScript.seletedLevel == 5)
        {
            PlayerPrefs.SetInt("Level4_5", 1);
            Bear[LevelMapScript.seletedLevel - 1].SetActive(true);
        } 
    }
}
