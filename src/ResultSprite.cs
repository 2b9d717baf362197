/*
 * Sets this UISprite to the game-over, clear or stage-40 all-clear image from CacheManager's
 * result, then resizes it to the new sprite's native pixel size.
 */
using UnityEngine;

public class ResultSprite : MonoBehaviour {

	/// <summary>
	/// ゲームがクリア出来たかでスプライトを変える
	/// </summary>
	void Start () {
		string spriteName = "ending_gameover";

        if (SingletonMonoBehaviour<CacheManager>.Instance.IsClear)
        {
            if (SingletonMonoBehaviour<CacheManager>.Instance.StageNo == 40f)
            {
                spriteName = "ending_allclear";
            }
            else
            {
                spriteName = "ending_clear";
            }
        }

        gameObject.GetComponent<UISprite>().spriteName = spriteName;
        gameObject.GetComponent<UISprite>().MakePixelPerfect();
	}
}
