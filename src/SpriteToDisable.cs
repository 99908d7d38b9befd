/*
 * Each ToggleRenderer call flips the enabled flag of the SpriteRenderer on the same object.
 */
using UnityEngine;

public class SpriteToDisable : MonoBehaviour
{
    public void ToggleRenderer()
    {
        SpriteRenderer spriteRenderer = GetComponent<SpriteRenderer>();
        spriteRenderer.enabled = !spriteRenderer.enabled;
    }
}
