/*
 * Turns the sprite of any object that enters this trigger on or off.
 */
using UnityEngine;

public class SpriteEnableChanger : MonoBehaviour 
{
	[SerializeField] bool _isEnabled;

    void OnTriggerEnter2D(Collider2D other)
    {
        // Only a SpriteRenderer on the entering collider's own object is changed; its children and
        // parent are left alone.
        SpriteRenderer spriteRenderer = other.gameObject.GetComponent<SpriteRenderer>();
        if (spriteRenderer == null)	return;
		spriteRenderer.enabled = _isEnabled;
	}
}
