/*
 * Listens for the Interact input action and, when it fires, casts a ray ahead of the player
 * against interactableLayer. A hit on an object with an IInteractable component calls its
 * Interact; a miss instead closes any open book or notes canvas and restores time if the book had
 * stopped it. The handler is subscribed in OnEnable and removed in OnDisable, so it only runs
 * while this component is enabled.
 */
using StarterAssets.Interactions;
using UnityEngine;

public class Interaction : MonoBehaviour
{
    [SerializeField] private LayerMask interactableLayer;

    private PlayerInputActions playerInputActions;
    private Transform _transform;
    private UnityEngine.InputSystem.InputAction interact;

    private InteractableBook interactableBook;
    private InteractableNotes interactableNotes;

    private Cape cape;

    private float RaycastLenght = 3f;

    private void Awake()
    {
        playerInputActions = new PlayerInputActions();

        interactableBook = FindObjectOfType<InteractableBook>();
        interactableNotes = FindObjectOfType<InteractableNotes>();
        _transform = transform;
    }

    private void OnEnable()
    {
        // Guards against a null action map before the Interact action is read and subscribed.
        if (playerInputActions == null)
        {
            playerInputActions = new PlayerInputActions();
        }

        interact = playerInputActions.Player.Interact;

        interact.Enable();

        interact.performed += OnInteract;
    }

    private void OnDisable()
    {
        interact.performed -= OnInteract;
        interact.Disable();
    }

    private void OnInteract(UnityEngine.InputSystem.InputAction.CallbackContext context)
    {
        Vector3 rayStart = _transform.position + Vector3.up * 0.7f;
        // Scaling the direction does not shorten the ray; it reaches RaycastLenght, 3 units, from
        // 0.7 units above the pivot.
        Vector3 rayDirection = _transform.forward * 0.2f;

        if (!Physics.Raycast(rayStart, rayDirection, out RaycastHit hitInfo, RaycastLenght, interactableLayer))
        {
            DisableBookCanvas();
            DisableNotesCanvas();
            return;
        }

        // Hits on the layer without an IInteractable are ignored and leave open canvases as they
        // are.
        if (!hitInfo.transform.TryGetComponent(out IInteractable interactable))
        {
            return;
        }

        interactable.Interact();
    }

    void DisableBookCanvas()
    {
        if(interactableBook.isOn == true)
        {
            interactableBook.bookInteraction.SetActive(false);
            interactableBook.isOn = false;

            // timeScale is reset only when the book itself stopped time.
            if(interactableBook.isTimeStopped == true)
            {
                Time.timeScale = 1.0f;
                interactableBook.isTimeStopped = false;
            }
        }
    }

    void DisableNotesCanvas()
    {
        if (interactableNotes.isOn == true)
        {
            interactableNotes.spriteToDisable.ToggleRenderer();
            interactableNotes.bookInteraction.SetActive(false);
            interactableNotes.isOn = false;
        }
    }
}
