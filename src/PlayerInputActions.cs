using UnityEngine.InputSystem;

// Plainest form of the class generated from the input asset.
public class PlayerInputActions
{
    public PlayerActions Player = new PlayerActions();

    public class PlayerActions
    {
        public InputAction Interact = new InputAction("Interact", binding: "<Keyboard>/e");
    }
}
