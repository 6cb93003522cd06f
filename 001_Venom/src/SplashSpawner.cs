using UnityEngine;

public class SplashSpawner : MonoBehaviour
{

    private Rigidbody2D rb;
    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        // The splash object destroys itself one second after spawning, and its impulse points
        // opposite its up axis.
        Destroy(gameObject, 1f);
        rb.AddForce(- transform.up * 40, ForceMode2D.Impulse);

    }

    // Update is called once per frame
    void Update()
    {

    }
}
