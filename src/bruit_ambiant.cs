/*
 * Plays a random clip from sounds on the attached AudioSource every timersound seconds, 60 by
 * default.
 */
using System.Collections.Generic;
using UnityEngine;

public class bruit_ambiant : MonoBehaviour
{
    public List<AudioClip> sounds = new List<AudioClip>();
    public float timersound = 60f;

    private float counter;
    private AudioSource audioSource;

    void Start()
    {
        // An AudioSource must be on the same GameObject.
        audioSource = GetComponent<AudioSource>();
        counter = 0f;
    }

    void Update()
    {
        counter += Time.deltaTime;

        if (counter >= timersound)
        {
            PlayRandomSound();
            counter = 0f;
        }
    }

    void PlayRandomSound()
    {
        if (sounds.Count > 0)
        {
            // The integer overload excludes the upper bound, so with 4 clips the index is 0 to 3.
            int randIndex = Random.Range(0, sounds.Count);

            audioSource.PlayOneShot(sounds[randIndex]);
        }
        else
        {
            Debug.LogWarning("La liste de sons est vide !");
        }
    }
}
