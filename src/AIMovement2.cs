/*
 * Records the object's position at its first Start and moves it back there on Respawn.
 */
using UnityEngine;

public class AIMovement2 : MonoBehaviour
{
    private Vector3 startPosition;

    void Start()
    {
        startPosition = transform.position;
    }

    public void Respawn()
    {
        transform.position = startPosition;
    }
}
