/*
 * Restarts groups of MMF_Player feedbacks: SwitchOn replays each player in lightOnFeedbacks, and
 * SwitchOff does the same for lightOffFeedbacks.
 */
using UnityEngine;
using MoreMountains.Feedbacks;

public class LightSwitcher : MonoBehaviour
{
    [SerializeField]
    private MMF_Player[] lightOnFeedbacks;

    [SerializeField]
    private MMF_Player[] lightOffFeedbacks;

    public void SwitchOn()
    {
        foreach (MMF_Player lightOn in lightOnFeedbacks)
        {
            // A null entry ends the loop, so players listed after it are not played.
            if(lightOn == null)
            {
                break;
            }

            // Stopping before playing restarts a player that is still running.
            lightOn.StopFeedbacks();
            lightOn.PlayFeedbacks();
        }
    }

    public void SwitchOff()
    {
        foreach(MMF_Player lightOff in lightOffFeedbacks)
        {
            if (lightOff == null)
            {
                break;
            }

            lightOff.StopFeedbacks();
            lightOff.PlayFeedbacks();
        }
    }
}
