/*
 * Raises onBGMStart with its set BGM whenever an object that has a PlayerManager enters this 2D
 * trigger.
 */
using System;
using UnityEngine;

public class BGMStarter : MonoBehaviour
{
    [SerializeField]
    private Venom.BGM.BGMName bgmName;
    public Action<Venom.BGM.BGMName> onBGMStart;

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.GetComponent<PlayerManager>())
        {
            onBGMStart?.Invoke(bgmName);
        }
    }
}
