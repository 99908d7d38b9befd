/*
 * Handles player death: the last Checkpoint-tagged trigger entered is stored, and Mort shows the
 * death screen, waits three seconds, then hides it, moves the player to that checkpoint and calls
 * AIMovement2.Respawn.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MortPerso : MonoBehaviour
{
    public AIMovement2 AIMovement2;
    public Transform checkpoint;
    public Transform player;
    public GameObject EcranMort;
    
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player").transform;
    }

    void Update()
    {

    }
    void OnTriggerEnter(Collider collision)
    {

        if (collision.gameObject.CompareTag("Checkpoint"))
        {
            checkpoint = collision.gameObject.transform;
        }
    }

    public void Mort()
    {
        EcranMort.SetActive(true);
        StartCoroutine(CoroutineMana());
    }

    IEnumerator CoroutineMana()
    {
        // WaitForSeconds counts scaled time, so a lowered timeScale stretches this delay.
        yield return new WaitForSeconds(3f);
        EcranMort.SetActive(false);
        Teleport();
        AIMovement2.Respawn();
    }

    void Teleport()
    {
        player.position = checkpoint.position;
    }
}
