/*
 * Shows the next-stage button only after a clear of any stage but 40, and shows the retry button
 * otherwise. On click it advances StageNo and turns off help.
 */
using UnityEngine;

public class NextLevelButtonAssistant : UIButtonAssistant
{
    [SerializeField]
    private GameObject _retryButton;

    protected override void Awake ()
    {
        base.Awake ();
        EventDelegate.Add (GetComponent<UIButton>().onClick, ToNextStage);
    }

    private void Start()
    {
        gameObject.SetActive(SingletonMonoBehaviour<CacheManager>.Instance.IsClear && SingletonMonoBehaviour<CacheManager>.Instance.StageNo != 40f);
        _retryButton.SetActive(!gameObject.activeSelf);            
    }

    private void ToNextStage()
    {
        SingletonMonoBehaviour<CacheManager>.Instance.StageNo += 1;
        SingletonMonoBehaviour<CacheManager>.Instance.NeetToShowHelp = false;

        // Example: leaving stage 5 makes StageNo 6, and (6 − 1) % 5 == 0 routes through the Load
        // scene; StageNo 7 goes straight to Game.
        if (SingletonMonoBehaviour<CacheManager>.Instance.StageNo != 1 && (SingletonMonoBehaviour<CacheManager>.Instance.StageNo-1) % 5 == 0)
        {
            SingletonMonoBehaviour<SceneManager>.Instance.MoveSceneFade("Load");
        }
        else
        {
            SingletonMonoBehaviour<SceneManager>.Instance.MoveSceneFade("Game");
        }
    }
}
