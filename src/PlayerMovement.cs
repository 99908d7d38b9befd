/*
 * Moves a CharacterController from 2D input expressed in the object's local frame.
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour
{
    private CharacterController controller;
    private Vector3 playerVelocity;
    public float speed = 5.0f;
    void Start()
    {
        controller = GetComponent<CharacterController>();
    }

    void Update()
    {

    }

    public void ProcessMove(Vector2 input)
    {
        Vector3 moveDirection = Vector3.zero;
        moveDirection.x = input.x;
        moveDirection.z = input.y;
        // Input (0,1) with speed 5 at a deltaTime of 0.02 moves 0.1 units along the local forward
        // axis.
        controller.Move(transform.TransformDirection(moveDirection) * speed * Time.deltaTime);
    }
}
