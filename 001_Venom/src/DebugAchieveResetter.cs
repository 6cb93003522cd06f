/*
 * Pressing R clears every achievement through the AchievementManager singleton captured at Start,
 * which must exist by then.
 */
using UnityEngine;

public class DebugAchieveResetter : MonoBehaviour
{
    private AchievementManager achievementManager;


    private void Start()
    {
        gameObject.SetActive(true);
        achievementManager = AchievementManager.Instance;
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.R))
        {
            achievementManager.ResetAchievements();
        }
    }
}
