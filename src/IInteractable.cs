/*
 * Declares one method, Interact, which the book and notes scripts implement.
 */
namespace StarterAssets.Interactions
{
    public interface IInteractable
    {
        void Interact();
    }
}
