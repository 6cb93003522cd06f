/*
 * Exposes a tunable bounce strength for TrampolineInteraction to read.
 */
using UnityEngine;

public class Trampoline : MonoBehaviour
{
    public float ReflectionPower => refectionPower;
    [SerializeField]
    private float refectionPower = 10.0f;

    // キャラクターの可変を起こして見た目を変える
    public System.Action<bool> onPlayerRubberChanged;
}
