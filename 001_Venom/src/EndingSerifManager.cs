/*
 * Steps through dialogue line numbers 1 to part1maxSerifNum in SpawnSerif, then on to
 * part2maxSerifNum in SpawnSerifPart2. For each number it raises onSpawnSerif and waits until
 * IsFinishSerif is set to true from outside.
 */
using System;
using Cysharp.Threading.Tasks;
using UnityEngine;

public class EndingSerifManager : MonoBehaviour
{
    public Action<int> onSpawnSerif;

    private int currentSerifNum;
    [SerializeField] private int part1maxSerifNum = 2;
    [SerializeField] private int part2maxSerifNum = 3;
    [SerializeField] bool   isFinishSerif         =false;
    public bool IsFinishSerif { get => isFinishSerif; set => isFinishSerif = value; }

    public int GetCurrentSerifNum() { return currentSerifNum; }

    public async UniTask SpawnSerif()
    {
        for (int i = 1; i <= part1maxSerifNum; ++i)
        {
            currentSerifNum = i;
            onSpawnSerif?.Invoke(currentSerifNum);
            // The flag is cleared after the event is raised, so completion must be signalled
            // later, not from inside an onSpawnSerif handler; otherwise this reset wipes it and
            // the wait never ends.
            isFinishSerif = false;

            await UniTask.WaitUntil(() => isFinishSerif);
        }
    }
    public async UniTask SpawnSerifPart2()
    {
        for (int i = part1maxSerifNum +1 ; i <= part2maxSerifNum; ++i)
        {
            currentSerifNum = i;
            onSpawnSerif?.Invoke(currentSerifNum);
            isFinishSerif = false;

            await UniTask.WaitUntil(() => isFinishSerif);
        }
    }
}
