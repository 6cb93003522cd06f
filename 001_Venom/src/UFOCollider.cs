/*
 * Holds the arrival flag that CheatModeManager waits on; entering a trigger tagged UFODestination
 * sets it and records that destination's number.
 */
using UnityEngine;

public class UFOCollider : MonoBehaviour
{
    private bool isUFOReachedDestination = false;
    private int destinationNum = 0; // ゴールナンバー
    public bool IsUFOReachedDestination
    {
        get { return isUFOReachedDestination; }
        set { isUFOReachedDestination = value; }
    }


    public int DestinationNum {
        get { return destinationNum; }
    }

    private void Start()
    {
        isUFOReachedDestination = false; // 初期化
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        // Logs on every trigger entry, including ones that are not destinations.
        Debug.Log("UFO reached destination");
        if (other.CompareTag("UFODestination"))
        {
            isUFOReachedDestination = true; // UFOが目的地に到達したことを通知

            var destination = other.GetComponent<DestinationUFO>();
      
            // The destination object needs a DestinationUFO component, otherwise this line throws.
            destinationNum = destination.DestinationMaxNum;
      
        }
    }
}
