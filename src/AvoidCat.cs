/*
 * Turns on the disabled position tween and restarts it, once only, the first time a collider whose
 * transform's parent carries an Udon component enters this trigger.
 */
using UnityEngine;

public class AvoidCat : MonoBehaviour
{
    [SerializeField]
    private TweenPosition _tweenPosition;

    private bool _isMoved = false;

    private void Awake()
    {
        _tweenPosition.enabled = false;
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (_isMoved || (other.transform.parent.gameObject.GetComponent<Udon>() == null))
        {
            return;
        }

        _isMoved = true;
        _tweenPosition.enabled = true;
        _tweenPosition.ResetToBeginning();
    }
}
