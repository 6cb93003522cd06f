/*
 * Reads horizontal input and the Jump button each frame and turns them into forces on the attached
 * Rigidbody2D. Update only records the sideways force, which FixedUpdate applies on every physics
 * step, while a jump is applied at once as an impulse.
 */
using UnityEngine;

namespace Seldemex
{
    /// <summary>
    /// Rigidbody2D に力を加えて左右移動とジャンプを行うプレイヤークラスです。
    /// </summary>
    [RequireComponent(typeof(Rigidbody2D))]
    public class ForceMovement : MonoBehaviour
    {
        [SerializeField] private float power = 15.0f;
        [SerializeField] private float jumpForce = 8.0f;

        Rigidbody2D rigidbody2DRef;
        Vector2 UpdateForce;


        // Start is called before the first frame update
        void Start()
        {
            rigidbody2DRef = GetComponent<Rigidbody2D>();
        }

        // Update is called once per frame
        void Update()
        {
            float axis = Input.GetAxis("Horizontal");
            // The axis runs from -1 to 1, so full right gives a force of 15 with the default
            // power.
            UpdateForce = Vector2.right * axis * power;

            if (Input.GetButtonDown("Jump"))
            {
                // Vertical velocity is cleared first so every jump gets the same lift whether the
                // body was rising or falling.
                rigidbody2DRef.linearVelocity = new Vector2(rigidbody2DRef.linearVelocity.x, 0);
                rigidbody2DRef.AddForce(Vector2.up * jumpForce, ForceMode2D.Impulse);
            }
        }

        void FixedUpdate()
        {
            rigidbody2DRef.AddForce(UpdateForce);
        }
    }
}
