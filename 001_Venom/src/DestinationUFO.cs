/*
 * Marks a UFO destination with a number used to choose the ship speed and recorded on arrival.
 */
using DG.Tweening;
using UnityEngine;

public class DestinationUFO : MonoBehaviour
{
    [SerializeField] private int destinationMaxNum;

    public int DestinationMaxNum {
        get {
            return destinationMaxNum;
        }

    }
}
