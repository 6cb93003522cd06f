/*
 * Raises OnFlagUpdate with this object's collisionNum once a player-tagged object has touched it
 * from above and stayed for one second. Collision and trigger events share one pending check,
 * which an exit cancels; once hasCollision is set, no check fires.
 */
using Cysharp.Threading.Tasks;
using UnityEngine;

public class ColliderChecker : MonoBehaviour
{
    /// <summary>
    /// Set true when the delayed check fires; nothing here clears it.
    /// </summary>
    [SerializeField] private bool isCollision = false;  // コリジョン判定
    /// <summary>
    /// Settable from outside; while true, pending checks end without firing.
    /// </summary>
    [SerializeField] private bool hasCollision = false; // コリジョン完了
    [SerializeField] private int collisionNum = 0;
    private bool isCheckingCollision = false;
    /// <summary>
    /// Serial number of the latest check; an older check whose number no longer matches does
    /// nothing.
    /// </summary>
    private int checkCount = 0;

    public bool IsCollision { 
    
        get { return isCollision; } 
        set { isCollision = value ; } 
    
    }
    public bool HasCollision { 
    
        get { return hasCollision; } 
        set { hasCollision = value ; } 
    }

    public int CollisionNum {
    
        get { return collisionNum; } 
        set { collisionNum = value; }
    }


    private EventNum eventNum;


    private void Awake()
    {
        eventNum = this.GetComponent<EventNum>();
    }

    public System.Action<int> OnFlagUpdate;


    public void OnCollisionEnter2D(Collision2D _collision)
    {

        // Contacts from objects whose position is at or below this object's are ignored.
        if(_collision.gameObject.transform.position.y <= this.transform.position.y)
        {
            return;
        }

        // A new contact while a check is pending does not restart the one-second timer.
        if (_collision.gameObject.tag == "Player" && !isCheckingCollision)
        {
            CheckCollisionTime().Forget();
        }
    }
    /// <summary>
    /// Same rules as the collision handler, for trigger colliders.
    /// </summary>
    public void OnTriggerEnter2D(Collider2D _collision)
    {
        if (_collision.gameObject.transform.position.y <= this.transform.position.y)
        {
            return;
        }

        if (_collision.gameObject.tag == "Player" && !isCheckingCollision)
        {
            CheckCollisionTime().Forget();
        }
    }

    /// <summary>
    /// Leaving clears the flag, so the delayed check below fails and nothing fires; a check that a
    /// later arrival replaced does not fire either.
    /// </summary>
    public void OnCollisionExit2D(Collision2D _collision)
    {
        if (_collision.gameObject.tag == "Player")
        {
            isCheckingCollision = false;
        }
    }

    public void OnTriggerExit2D(Collider2D _collision)
    {
        if (_collision.gameObject.tag == "Player")
        {
            isCheckingCollision = false;
        }
    }

    async UniTaskVoid CheckCollisionTime()
    {
        isCheckingCollision = true;
        int check = ++checkCount;

        // One-second hold before the flag can be raised.
        await UniTask.Delay(1000);

        if (isCheckingCollision && !hasCollision && check == checkCount)
        {
            isCollision = true;
            OnFlagUpdate?.Invoke(collisionNum);
        }
    }
}
