using UnityEngine;

public class ParentEscaper : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Keeps world position, rotation and scale while becoming a scene root.
        transform.SetParent(null);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
