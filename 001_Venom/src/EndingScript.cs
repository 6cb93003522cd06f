/*
 * When an object tagged Player first enters this trigger, waits 11 seconds and then plays the BGM
 * "MS16" through the BGMManager singleton.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI; 
using TMPro;
using Cysharp.Threading.Tasks;
using ScenarioFlow;


public class EndingScript : MonoBehaviour
{
    [SerializeField] BlackOutPanelScript endingPanel;
    bool isEnding = false;

    [SerializeField] Text endingText;
    [SerializeField] Text endingName;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    private async void OnTriggerEnter2D(Collider2D other)
    {
        // The non-short-circuit & still gives the logical AND here, since both operands are bools.
        if (other.gameObject.tag == "Player" & isEnding == false) 
        {
            // Set before the await, so another entry during the wait does not start a second
            // timer.
            isEnding = true;
            await Ending();
        }
    }


    async UniTask Ending() 
    {
        // The two delays add up to 11,000 ms before the music starts.
        await UniTask.Delay(10000);
        await UniTask.Delay(1000);

        KanKikuchi.AudioManager.SingletonMonoBehaviour<KanKikuchi.AudioManager.BGMManager>.Instance.Play("MS16", 1, 0, 1);
    }
}
