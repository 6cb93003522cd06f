/*
 * Tracks how long the player has been falling fast and grades that time into fall states. Update
 * adds to inAirTimer only while the vertical velocity is below fallingThreshold and the player is
 * not landed. As the timer grows, the state is raised to MiddleFall, then BigFall (which adds air
 * drag), then TooBigFall, which raises onFallTooLong and restarts the count. Landing, through
 * IsLand or LandOn, zeroes the timer, returns the state to None and restores drag. DelayStart must
 * be called after Rb is assigned, since it records the damping that DragChanger(false) restores.
 */
using System;
using UnityEngine;

public class PlayerFaller : MonoBehaviour
{
    private Rigidbody2D rb;
    public Rigidbody2D Rb { get => rb; set => rb = value; }

    private bool isLand;
    public bool IsLand {  get => isLand;set => isLand = value; }

    [SerializeField]
    private float fallingThreshold = -15f;
    [SerializeField]
    [Header("空中抵抗関係")]
    private float bigFallWaittingDuration = 2;
    [SerializeField]
    private float MiddleFallWaittingDuration = 1;
    public Action onFallTooLong;
    [SerializeField]
    private float dragValueWhileFalling = 0.5f;
    [SerializeField]
    private float defaultDragValue;
    public float inAirTimer = 0f;
    public bool isDragging = false;
    
    private Color defaultColor;

    [Header("長時間落ちているとき")]
    [SerializeField]
    private float fallingThresholdForLongTime = 30;

    public Action<bool> onCameraChanged;

    public enum FallState { None, SmallFall, MiddleFall, BigFall, TooBigFall }
    private FallState fallStates;
    public FallState FallStates
    {
        get => fallStates;
        // Only BigFall and None raise onFallingSound, with true and false respectively. The setter
        // fires on every assignment, so it repeats on each frame the state is set, including None
        // while landed.
        set
        {
            fallStates = value;
            if (fallStates == FallState.BigFall)
            {
                onFallingSound?.Invoke(true);
                return;
            }
            if (fallStates == FallState.None)
            {
                onFallingSound?.Invoke(false);
                return;
            }
        }
    }
    public Action<bool> onFallingSound;

    public void DelayStart()
    {
        defaultColor = GetComponent<Renderer>().material.color;
        defaultDragValue = Rb.linearDamping;
    }

    private void Update()
    {
        if (isLand)
        {
            inAirTimer = 0;
            FallStates = FallState.None;
            if (isDragging)
            {
                DragChanger(false);
            }
        }
        if (FallStates != FallState.TooBigFall)
        {
            // A slower fall, such as -10 against the -15 threshold, pauses the timer rather than
            // resetting it, so separate fast drops add up until the player lands.
            if (Rb.linearVelocity.y >= fallingThreshold)
            {
                return;
            }

            if (isLand)
            {
                return;
            }

            inAirTimer += Time.deltaTime;
        }

        // With the defaults 1 and 2, a timer of 1.5 gives MiddleFall and 2.5 gives BigFall. A
        // timer of exactly 2 matches neither bound and keeps the previous state.
        if (inAirTimer > MiddleFallWaittingDuration && inAirTimer < bigFallWaittingDuration)
        {
            FallStates = FallState.MiddleFall;
        }

        if (inAirTimer > bigFallWaittingDuration)
        {
            FallStates = FallState.BigFall;
            DragChanger(true);
        }

        // onFallTooLong listeners run while the state is TooBigFall. The state then drops to None
        // in the same frame, which raises onFallingSound(false), and the timer restarts.
        if (inAirTimer > fallingThresholdForLongTime)
        {
            FallStates = FallState.TooBigFall;
            onFallTooLong?.Invoke();
            Debug.Log("長時間落下しているため、処理を行います。");
            FallStates = FallState.None;
            inAirTimer = 0f;
        }
    }

    public void DragChanger(bool isActive)
    {
        isDragging = isActive;

        if (isActive)
        {
            Rb.linearDamping = dragValueWhileFalling;
        }
        else
        {
            Rb.linearDamping = defaultDragValue;
        }
    }

    public void LandOn()
    {
        inAirTimer = 0f;
        FallStates = FallState.None;
        if (isDragging)
        {
            DragChanger(false);
        }
    }
}
