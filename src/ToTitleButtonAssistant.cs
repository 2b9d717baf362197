/*
 * Fades to the Title scene on click. The Location set in the inspector decides any extra work:
 * only Game first calls UpdatePauseAd(false) on the AdManager.
 */
using UnityEngine;

/// <summary>
/// タイトルに行くボタン
/// </summary>
public class ToTitleButtonAssistant : UIButtonAssistant {
    
    public enum Location
    {
        Game,
        Result,
        StageSelect
    }

    [SerializeField]
    private Location _location;
    
    protected override void Awake ()
    {
        base.Awake ();

        EventDelegate.Add (GetComponent<UIButton>().onClick, () => {

            if (_location == Location.Game)
            {
                SingletonMonoBehaviour<AdManager>.Instance.UpdatePauseAd(false);
            }

            SingletonMonoBehaviour<SceneManager>.Instance.MoveSceneFade("Title");
        });
    }
}
