/*
 * Plays and fades the player's sound effects through the SEManager singleton, by resource path.
 * Two flags keep the looping swim sound and the recovery sound from starting again while they
 * play. StopSwimmngSound clears the swim flag, and the recovery flag is cleared by the playback
 * completion callback.
 */
using System;
using UnityEngine;
using KanKikuchi.AudioManager;

/// <summary> 音を作るやつ </summary>
public class PlayerSoundMaker : MonoBehaviour
{
    [SerializeField] private string[] duckSounds;
    private bool nowPlayingRecover;
    private bool nowSwimming;
    
    /// <summary> リセット音 </summary>
    public void MakeRecoverWaterSound()
    {
        // The completion callback passed to Play clears the flag, so only one recovery sound plays
        // at a time.
        if (nowPlayingRecover) return;
        nowPlayingRecover = true;
        SEManager.Instance.Play("SE/Water/recover_water", 1f, 0.1f, 1f, false, () => nowPlayingRecover = false);
    }

    public void MakeSplashSound()
    {
        SEManager.Instance.Play("SE/Water/splash");
    }
    public void MakeIntoWaterSound()
    {
        SEManager.Instance.Play("SE/Water/diving");
    }

    public void MakeExplosionSound()
    {
        SEManager.Instance.Play("SE/Duck/explosion");
    }

    public void MakeSwimmngSound()
    {
        if (nowSwimming) return;
        nowSwimming=true;
        // Played with looping on, so it keeps going until StopSwimmngSound fades it out.
        SEManager.Instance.Play("SE/Water/ahiru_swimming", 0.3f,0.2f,1f,true);
    }

    public void MakeCannonSound()
    {
        SEManager.Instance.Play("SE/Duck/cannon");
    }

    public void MakeDuckSound()
    {
        // Random.Range with int bounds leaves out the upper bound, so every entry can be picked;
        // the array needs at least one entry.
        SEManager.Instance.Play(duckSounds[UnityEngine.Random.Range(0, duckSounds.Length)]);
    }

    public void MakeTrumpolineCharging()
    {
        SEManager.Instance.Play("SE/Object/trumpoline_charge");
    }

    public void MakeTrumpolineJump()
    {
        // Fades out the charge sound started by MakeTrumpolineCharging while the two jump sounds
        // begin.
        SEManager.Instance.FadeOut("SE/Object/trumpoline_charge",0.1f);
        SEManager.Instance.Play("SE/Object/baloon_break", 0.7f, 0.1f);
        SEManager.Instance.Play("SE/Object/trumpoline_jump", 0.1f);
    }
    public void StopTrumpolineSound()
    {
        SEManager.Instance.FadeOut("SE/Object/trumpoline_charge",0.1f);
    }

    public void StopSwimmngSound()
    {
        if (!nowSwimming) return;
        nowSwimming = false;
        SEManager.Instance.FadeOut("SE/Water/ahiru_swimming",0.3f);
    }

    public void StopFallingSound()
    {
        SEManager.Instance.FadeOut("SE/Duck/falling",0.1f);
    }

    public void MakeWaterGageEmptySound()
    {
        SEManager.Instance.Play("SE/Water/No_Water");
    }
}
