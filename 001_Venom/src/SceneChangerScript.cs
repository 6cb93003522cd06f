using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Holds stageSceneNum and isOnGoalPoint for other scripts. It has no behaviour of its own.
/// </summary>
public class SceneChangerScript : MonoBehaviour
{
    //持たせておく変数
    
    public int stageSceneNum;

    public bool isOnGoalPoint;

    // Start is called before the first frame update
    void Start()
    {
       

    }

    // Update is called once per frame
    void Update()
    {
        

    }
}
