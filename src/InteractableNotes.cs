using UnityEngine;
using StarterAssets.Interactions;

public class InteractableNotes : MonoBehaviour, IInteractable
{
    public bool isOn;
    public GameObject bookInteraction;
    public SpriteToDisable spriteToDisable;

    public void Interact()
    {
        // Once open, DisableNotesCanvas toggles the sprite back only once.
        if (!isOn)
        {
            spriteToDisable.ToggleRenderer();
            bookInteraction.SetActive(true);
            isOn = true;
        }
    }
}
