/*
 * On a trigger with any object that has a PlayerManager, halves that object's Rigidbody2D velocity
 * and raises onEndingAction with the configured transition type.
 */
using Cinemachine;
using UnityEngine;
using System;
using Venom.Transitions;

public class EnterEndingGate : MonoBehaviour
{
    [SerializeField] TransitionType _transitionType;

    public Action<TransitionType> onEndingAction;


    void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.gameObject.GetComponent<PlayerManager>() == null)
        {
            return;
        }
        // Halving happens on every entry, even when the listener ignores repeat entries.
        collider.GetComponent<Rigidbody2D>().linearVelocity /= 2;


        onEndingAction?.Invoke(_transitionType);

    }
}
