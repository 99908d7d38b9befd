using UnityEngine;
using StarterAssets.Interactions;

public class InteractableBook : MonoBehaviour, IInteractable
{
    public bool hasBook;
    public bool isOn;
    public bool isTimeStopped;
    public GameObject bookInteraction;

    public void Interact()
    {
        hasBook = true;
        bookInteraction.SetActive(true);
        isOn = true;

        // Stops time only if it runs, so closing the book never ends a pause.
        if (Time.timeScale != 0)
        {
            Time.timeScale = 0;
            isTimeStopped = true;
        }
    }
}
