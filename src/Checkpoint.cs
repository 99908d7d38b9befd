/*
 * Empty MonoBehaviour whose Start and Update bodies run no code.
 */
using UnityEngine;

public class Checkpoint : MonoBehaviour
{

    void Start()
    {

    }


    void Update()
    {

    }


}
