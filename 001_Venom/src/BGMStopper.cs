/*
 * Raises onBGMStop when an object that has a PlayerManager enters this trigger; BGMSwitcer
 * subscribes to it in Start.
 */
using System;
using UnityEngine;

public class BGMStopper : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.GetComponent<PlayerManager>())
        {
            onBGMStop?.Invoke();
        }
    }

    public Action onBGMStop;
}
