/*
 * Moves the player paddle along y while up/W or down/S is held, adding a velocity change each
 * physics step; GameManager uses trP to reset its position.
 */
using UnityEngine;

//Script to move the player, similar to opponent.
public class Movement : MonoBehaviour
{
    public GameObject Player;
    public float movementForce = 5f;
    public Rigidbody rbP;
    public Transform trP;

    void FixedUpdate()
    {
        if (Input.GetKey(KeyCode.UpArrow) || Input.GetKey("w"))
        {
            rbP.AddForce(0, movementForce * Time.deltaTime, 0, ForceMode.VelocityChange);
        }
        if (Input.GetKey(KeyCode.DownArrow) || Input.GetKey("s"))
        {
            rbP.AddForce(0, -movementForce * Time.deltaTime, 0, ForceMode.VelocityChange);
        }
    }

}
