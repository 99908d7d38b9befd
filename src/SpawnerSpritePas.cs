/*
 * Spawns a tracePas copy at the player's position plus offset every delaiSpawn seconds.
 */
using UnityEngine;

public class SpawnerSpritePas : MonoBehaviour
{
    public GameObject tracePas;
    public Transform player;
    public Vector3 offset;
    public float delaiSpawn = 0.5f;
    private float counter;

    void Update()
    {
        counter += Time.deltaTime;

        if (counter >= delaiSpawn)
        {
            SpawnObjectAtPlayer();
        }
    }

    void SpawnObjectAtPlayer()
    {
        // Turns the copy 90 degrees about X relative to the player's rotation.
        Quaternion tracedePasRotation = player.rotation * Quaternion.Euler(90, 0, 0);

        Instantiate(tracePas, player.position + offset, tracedePasRotation);

        // Resetting to 0 drops any overshoot, so with 0.5 spawns are at least 0.5 s apart.
        counter = 0f;
    }
}
