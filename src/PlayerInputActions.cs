using UnityEngine.InputSystem;

// Stands in for the class that the Input System generates from the input asset.
public class PlayerInputActions
{
    public PlayerActions Player = new PlayerActions();

    public class PlayerActions
    {
        public InputAction Interact = new InputAction("Interact", binding: "<Keyboard>/e");
    }
}
