/*
 * Provides a debug free-move mode and a rubber mode for the player. Awake caches the Rigidbody2D,
 * its gravity scale and the direct children. Update reads WASD or the Horizontal and Vertical axes
 * into four direction flags and toggles debug mode on B. While debug mode is on, FixedUpdate moves
 * the transform 0.5 units per physics step for each held direction. Both properties apply their
 * effects on every assignment: debug mode clears velocity and gravity and makes child bodies
 * kinematic, while rubber mode only switches the child bodies.
 */
using UnityEngine;

public class PlayersDebugModeScript : MonoBehaviour
{
    private Rigidbody2D rb;

    [SerializeField]
    private bool playerIsInDebugMode = false;
    public bool PlayerIsInDebugMode
    {
        get => playerIsInDebugMode;
        set 
        {
            // The screen is toggled before the flag changes, and OnPlayersDebugMode then acts on
            // the new flag value.
            debugScreen.SetActive(value);
            playerIsInDebugMode = value;
            OnPlayersDebugMode();
        } 
    }
    [SerializeField]
    private GameObject debugScreen;
    private bool isRight = false;
    private bool isLeft = false;
    private bool isUp = false;
    private bool isDown = false;
    private float gravityScale;
    private GameObject parent;
    private Transform[] children;
    private bool playerIsInRubberMode = false;
    public bool PlayerIsInRubberMode
    {
        get => playerIsInRubberMode;
        set
        {
            playerIsInRubberMode = value;
            OnRubberChange();
        }
    }

    private void Awake()
    {
        rb = transform.GetComponent<Rigidbody2D>();
        // Captured once here; leaving debug mode restores this value, not any gravity scale set
        // later.
        gravityScale = rb.gravityScale;

        parent = gameObject;
        // Only the direct children present at Awake are cached, so children added later are not
        // affected by either mode.
        children = new Transform[parent.transform.childCount];

        for (int i = 0; i < parent.transform.childCount; i++)
        {
            children[i] = parent.transform.GetChild(i);
        }
    }

    private void Update()
    {
        // Each flag is set by its key or by an axis beyond ±0.3. Left and right can both be true,
        // and FixedUpdate then applies +0.5 and -0.5, which cancel out.
        if (Input.GetKey(KeyCode.D) || Input.GetAxis("Horizontal") > 0.3f)
        {
            isRight = true;
        }
        else
        {
            isRight = false;
        }
        if (Input.GetKey(KeyCode.A) || Input.GetAxis("Horizontal") < -0.3f)
        {
            isLeft = true;
        }
        else
        {
            isLeft = false;
        }
        if (Input.GetKey(KeyCode.W) || Input.GetAxis("Vertical") > 0.3f)
        {
            isUp = true;
        }
        else
        {
            isUp = false;
        }
        if (Input.GetKey(KeyCode.S) || Input.GetAxis("Vertical") < -0.3f)
        {
            isDown = true;
        }
        else
        {
            isDown = false;
        }

        if (Input.GetKeyDown(KeyCode.B))
        {
            PlayerIsInDebugMode = !playerIsInDebugMode;
        }
    }

    private void FixedUpdate()
    {
        if (playerIsInDebugMode)
        {
            if (isRight)
            {
                // Moves the transform directly rather than through the body, 0.5 units per fixed
                // step, for example 25 units per second at a 0.02 s step.
                transform.position += new Vector3(0.5f, 0, 0);
            }
            if (isLeft)
            {
                transform.position += new Vector3(-0.5f, 0, 0);
            }
            if (isUp)
            {
                transform.position += new Vector3(0, 0.5f,0);
            }
            if (isDown)
            {
                transform.position += new Vector3(0, -0.5f, 0);
            }
        }
    }

    private void OnPlayersDebugMode()
    {
        if (playerIsInDebugMode)
        {
            Debug.Log("Player Debug Mode is On");

            // Velocity is cleared only on entering debug mode, and zero gravity keeps the body
            // from falling while it is moved by hand.
            rb.linearVelocity = Vector2.zero;
            rb.gravityScale = 0;

            foreach (Transform child in children)
            {
                if (child.GetComponent<Rigidbody2D>() != null)
                {
                    child.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
                }
            }
        }
        else
        {
            Debug.Log("Player Debug Mode is Off");

            rb.gravityScale = gravityScale;

            foreach (Transform child in children)
            {
                if (child.GetComponent<Rigidbody2D>() != null)
                {
                    // Every child body becomes dynamic on leaving debug mode, whatever its type
                    // before, so this also undoes rubber mode's kinematic setting.
                    child.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
                }
            }
        }
    }

    /// <summary>
    /// Turning rubber mode on makes the children kinematic; turning it off makes them dynamic again.
    /// </summary>
    private void OnRubberChange()
    {
        if (playerIsInRubberMode)
        {
            foreach (Transform child in children)
            {
                if (child.GetComponent<Rigidbody2D>() != null)
                {
                    child.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
                    Debug.Log("Child Kinematic is True");
                }
            }
        }
        else
        {
            foreach (Transform child in children)
            {
                if (child.GetComponent<Rigidbody2D>() != null)
                {
                    child.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
                }
            }
        }
    }

}
