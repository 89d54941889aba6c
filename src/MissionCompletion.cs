/*
 * Decides mission completion by counting objects tagged Enemy every frame. Until the short
 * waitforLoading delay has run, Update keeps starting that coroutine, which stores the count in
 * TotalEnemy unless checkEnemy is set. After that, a count of zero sets Controller.gameOver and
 * IsMissionComplete, and any other count clears IsMissionComplete.
 */
using UnityEngine;

public class MissionCompletion : MonoBehaviour
{
    Vector3 scale;
    int noOfEnemy;
    public static int TotalEnemy;
    private float originalWidth = 1024;
    private float originalHeight = 768;
    public Texture bgMissionCompleteTexture;
    public GUIStyle emptystyle;
    public static bool IsMissionComplete;

    bool start;
    public static bool checkEnemy;

    // Use this for initialization
    void Start()
    {
        checkEnemy = false;
        start = false;

    }

    // Update is called once per frame
    void Update()
    {
        noOfEnemy = GameObject.FindGameObjectsWithTag("Enemy").Length;

        if (!start)
        {
            StartCoroutine("waitforLoading");
        }

        // Before start is true, a count of zero still clears IsMissionComplete, so an empty scene
        // can't count as a win during the first 0.1 seconds.
        if (noOfEnemy == 0 && start)
        {
            Debug.Log("Enemy Left :" + noOfEnemy);

            Controller.gameOver = true;
            IsMissionComplete = true;
        }
        else
        {
            IsMissionComplete = false;
        }

        
    }


    public System.Collections.IEnumerator waitforLoading()
    {
        yield return new WaitForSeconds(0.1f);

        if (!checkEnemy)
        {
            TotalEnemy = noOfEnemy;
            Debug.Log("Enemy Total :" + TotalEnemy);
        }
        start = true;
    }
}
