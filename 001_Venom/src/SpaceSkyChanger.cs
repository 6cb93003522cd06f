/*
 * Switches the background when a Player-tagged collider crosses this trigger. On enter, the camera
 * background tweens to enterBGColor over changeDuration and the enter objects are activated while
 * the exit objects are deactivated; on exit, all of this is reversed. Both handlers do nothing
 * while inGameManager.isPauseNow is true, so a crossing during a pause leaves the colour and
 * objects as they were.
 */
using DG.Tweening;
using UnityEngine;
using Venom.Settings;

public class SpaceSkyChanger : MonoBehaviour
{
    [SerializeField]
    private Camera targetCamera;

    [SerializeField]
    private GameObject[] enterActiveObjects;

    [SerializeField]
    private GameObject[] exitActiveObjects;

    [SerializeField]
    private InGameManager inGameManager;

    [SerializeField]
    private Color32 enterBGColor = new Color32(0, 0, 0, 255);

    [SerializeField]
    private Color32 exitBGColor = new Color32(0, 0, 0, 255);

    [SerializeField]
    private float changeDuration = 1f;

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player") && !inGameManager.isPauseNow)
        {
            // DOTween needs the getter and setter lambdas because backgroundColor is a property;
            // the Color32 target converts to Color implicitly.
            DOTween.To(() => targetCamera.backgroundColor, x => targetCamera.backgroundColor = x, enterBGColor, changeDuration);
            foreach (var obj in enterActiveObjects)
            {
                obj.SetActive(true);

            }
            foreach (var obj in exitActiveObjects)
            {
                obj.SetActive(false);
            }
        }
    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.CompareTag("Player") && !inGameManager.isPauseNow)
        {
            DOTween.To(() => targetCamera.backgroundColor, x => targetCamera.backgroundColor = x, exitBGColor, changeDuration);
            foreach (var obj in enterActiveObjects)
            {
                obj.SetActive(false);
            }
            foreach (var obj in exitActiveObjects)
            {
                obj.SetActive(true);
            }
        }
    }
}
