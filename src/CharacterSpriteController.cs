/*
 * Shows one of three inspector-assigned sprites on this object's SpriteRenderer, chosen by
 * CharacterSpriteState; Awake caches the renderer, which SetSpriteForState needs.
 */
using UnityEngine;

public class CharacterSpriteController : MonoBehaviour
{
    public Sprite backIdleSprite;
    public Sprite backThrowingSprite;
    public Sprite frontSprite;

    private SpriteRenderer spriteRenderer;

    void Awake()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
    }

    public void SetSpriteForState(CharacterSpriteState state)
    {
        // A state without a case keeps the current sprite, while a matched case whose sprite field
        // is unassigned clears it to null.
        Sprite newSprite = spriteRenderer.sprite; // Keep current if no match

        switch (state)
        {
            case CharacterSpriteState.BackIdle:
                newSprite = backIdleSprite;
                break;

            case CharacterSpriteState.BackThrowing:
                newSprite = backThrowingSprite;
                break;

            case CharacterSpriteState.Front:
                newSprite = frontSprite;
                break;
        }

        spriteRenderer.sprite = newSprite;
    }
}
