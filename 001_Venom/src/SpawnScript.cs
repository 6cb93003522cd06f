/*
 * Places the player object at the start point, the goal point, or above the nearest earlier
 * respawn flag, and tells listeners about camera moves and scene returns. Respawn walks InFlags
 * backwards from the current object number to the first flag tagged RespawnPoint and spawns 10
 * units above it. A number of 0 or below, or no tagged flag, gives the start point.
 */
using System;
using UnityEngine;

public class SpawnScript : MonoBehaviour
{
    private FlagManager flagManager;
    [SerializeField] GameObject startSpawnPoint;
    [SerializeField] GameObject goalSpawnPoint;
    [SerializeField] int sceneBackNum;
    [SerializeField] GetObjectNumber getObjectNumber;
    public Action<int> OnStageLoading;
    public Action<Vector2> OnChangeCameraPosition;
    public Action<int> OnScenBacked;
    private int nowObjectNumber;
    private bool canReset;
    public FlagManager FlagManager { get => flagManager; set => flagManager = value; }
    public bool CanReset { get => canReset; set => canReset = value; }

    private int GetObjectNum()
    {
        nowObjectNumber = getObjectNumber.NowObjectNumber;

        // Zero or negative numbers skip the flag list entirely.
        if (nowObjectNumber <= 0)
        {
            return 0;
        }
        // 現在の番号から遡って、RespawnPointタグを見つける。
        for (int i = nowObjectNumber; 0 <= i; i--)
        {
            if (flagManager.InFlags[i].gameObject.transform.tag == "RespawnPoint")
            {
                return i;
            }
        }

        return 0;
    }

    private Vector2 GetPositionbyObjectNum(int num)
    {
        var spawnpoint = new Vector2(startSpawnPoint.transform.position.x, startSpawnPoint.transform.position.y);
        // Index 0 also gives the start point, even when flag 0 is tagged.
        if (num > 0)   // もしデータがあれば
        {
            // 新しいスポーン位置を返す。
            return new Vector2(flagManager.InFlags[num].gameObject.transform.position.x, flagManager.InFlags[num].gameObject.transform.position.y + 10);
        }
        return spawnpoint;
    }

    public void SpawnPlayer(Vector2 position)
    {
        // Listeners get the target before the transform moves.
        OnChangeCameraPosition?.Invoke(position);
        this.transform.position = position;
        Debug.Log("SpawnPlayer at: " + position);
    }

    public void FirstSpawn(bool hasClear)
    {
        Debug.Log("SpawnScript FirstSpawn HasClear: " + hasClear);
        if (hasClear)
        {
            SpawnPlayer(goalSpawnPoint.transform.position);
            // Passes sceneBackNum to listeners only on the cleared path, after the player is
            // placed at the goal.
            OnScenBacked?.Invoke(sceneBackNum);
        }
        else
        {
            Debug.Log("First Spawn Point");
            SpawnPlayer(startSpawnPoint.transform.position);
        }

    }

    public int RespawnPlayer()
    {
        var num = GetObjectNum();
        SpawnPlayer(GetPositionbyObjectNum(num));
        // Returns the chosen flag index, or 0 for the start point.
        return num;
    }

    bool TryGetIsSpawnOnGoal(SceneChangerScript scs)
    {
        return scs.isOnGoalPoint;
    }

}
