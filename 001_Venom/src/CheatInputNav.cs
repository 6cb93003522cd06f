/*
 * A MonoBehaviour whose Start and Update methods have empty bodies, so attaching it has no runtime
 * effect.
 */
using UnityEngine;

public class CheatInputNav : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        
    }
}
