/*
 * Tracks which numbered object the cursor lands on or overlaps and stores its EventNum minus one
 * in nowObjectNumber. Collisions count only when the first contact's normal points up by more than
 * landNormal, while trigger overlaps count in any direction. Hitting the same object twice in a
 * row starts a wait of waitMilliSeconds, during which isResetUpdate stops another wait from
 * starting.
 */
using UnityEngine;
using Cysharp.Threading.Tasks;

public class GetObjectNumber : MonoBehaviour
{
    [SerializeField] private int nowObjectNumber;
    [SerializeField] private int beforeObjectNumber;

    [SerializeField] private int waitMilliSeconds = 2000;
    /// <summary>
    /// A unit normal with y above 0.7 means the surface faces up within roughly 45 degrees, so side
    /// and ceiling hits are ignored.
    /// </summary>
    [SerializeField] private float landNormal = 0.7f;

    private bool isResetUpdate = false;

    public int NowObjectNumber
    {
        get { return nowObjectNumber; }
        set { nowObjectNumber = value; }
    }

    //カーソル移動中の衝突判定
    void OnCollisionEnter2D(Collision2D collision)
    {
        //オブジェクトの高さが足より高い場合
        if (collision.contacts[0].normal.y > landNormal && collision.gameObject.GetComponent<EventNum>() != null)
        {
            // EventNumber is one-based, so an object numbered 1 is stored as 0.
            nowObjectNumber = collision.gameObject.GetComponent<EventNum>().EventNumber - 1;

            if (beforeObjectNumber != nowObjectNumber)
            {
                beforeObjectNumber = nowObjectNumber;
            }
            else
            {
                if (!isResetUpdate) ResetUpdateNumber();
            }
        }
    }

    //カーソル停止中の衝突判定
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.GetComponent<EventNum>() != null)
        {
            nowObjectNumber = collision.gameObject.GetComponent<EventNum>().EventNumber - 1;

            if (beforeObjectNumber != nowObjectNumber)
            {
                beforeObjectNumber = nowObjectNumber;
            }
            else
            {
                if (!isResetUpdate) ResetUpdateNumber();
            }
        }
    }

    //移動中の衝突判定が発生しないオブジェクトが重なったときの処理のリセット
    async void ResetUpdateNumber()
    {
        isResetUpdate = true;
        await UniTask.Delay(waitMilliSeconds);
        isResetUpdate = false;
    }
}
