/*
 * After the base setup, adds a click handler to this object's UIButton that starts a faded move to
 * the Game scene.
 */
using UnityEngine;

public class LoadEndButtonAssistant : UIButtonAssistant
{
    protected override void Awake ()
    {
        base.Awake ();
        EventDelegate.Add (GetComponent<UIButton>().onClick, () =>
                           SingletonMonoBehaviour<SceneManager>.Instance.MoveSceneFade("Game")
                           );
    }
}
