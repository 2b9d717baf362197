/*
 * Restores Time.timeScale to 1 on click before the faded move to StageSelect, so a changed time
 * scale does not carry over.
 */
using UnityEngine;

public class ToStageSelectButtonAssistant : UIButtonAssistant
{
    protected override void Awake ()
    {
        base.Awake ();
        EventDelegate.Add (GetComponent<UIButton>().onClick, () =>{
            Time.timeScale = 1;
            SingletonMonoBehaviour<SceneManager>.Instance.MoveSceneFade("StageSelect");
        });
    }
}
