/*
 * Draws a full-screen black overlay and steps its alpha each frame to fade the screen out and back
 * in. FadeOut starts at alpha 0 and raises it. On reaching 1, FadeOutEnd notifies the SceneManager
 * component on the same GameObject, and the overlay holds there. FadeIn then lowers alpha to 0.
 * Only FadeOut sets _isFading and only the end of a fade-in clears it, so FadeIn animates only
 * after a FadeOut.
 */
using UnityEngine;

public class FadeTransition : MonoBehaviour
{
    private const float FADE_SPEED = 0.2f;

    private enum Status
    {
        FadeOutWait,
        FadeOut,
        FadeInWait,
        FadeIn
    }

    /// <summary>
    /// Update reads _status to pick a direction; the two Wait values match neither branch, so alpha
    /// holds.
    /// </summary>
    private Status _status;

    private Texture2D _blackTexture;
    private float _fadeAlpha;
    private bool _isFading;

    /// <summary>
    /// 黒テクスチャの作成
    /// </summary>
    private void CreateBlackTexture()
    {
        // ブラックテクスチャの作成
        _blackTexture = new Texture2D(32, 32, TextureFormat.RGB24, false);
        _blackTexture.ReadPixels(new Rect(0, 0, 32, 32), 0, 0, false);
        _blackTexture.SetPixel(0, 0, Color.white);
        _blackTexture.Apply();
    }

    /// <summary>
    /// フェードインを開始する
    /// </summary>
    public void FadeIn()
    {
        _status = Status.FadeIn;
    }

    /// <summary>
    /// フェードインが終了したとき、フェードアウト待ち状態にする
    /// </summary>
    private void FadeInEnd()
    {
        _isFading = false;
        _status = Status.FadeOutWait;
    }

    /// <summary>
    /// フェードアウトを開始する
    /// </summary>
    public void FadeOut()
    {
        _isFading = true;
        _fadeAlpha = 0f;
        _status = Status.FadeOut;
    }

    /// <summary>
    /// フェードアウトが終了したとき、フェードイン待ち状態にする、SceneManagerのメソッドを呼ぶ
    /// </summary>
    private void FadeOutEnd()
    {
        _status = Status.FadeInWait;
        this.GetComponent<SceneManager>().FadeOutEnd();
    }

    /// <summary>
    /// 更新時フェード中ならアニメートさせる
    /// </summary>
    private void Update()
    {
        if (!_isFading) return;

        // Alpha step per frame, so a full fade takes about 0.2 seconds: at 1/60 s per frame each
        // step is about 0.083, over 12 frames.
        var nextAlphaValue = Time.deltaTime / FADE_SPEED;

        if (_status == Status.FadeOut && _fadeAlpha != 1f)
        {
            _fadeAlpha += nextAlphaValue;
            if (_fadeAlpha >= 1f) FadeOutEnd();
        }
        else if (_status == Status.FadeIn && _fadeAlpha != 0f)
        {
            _fadeAlpha -= nextAlphaValue;
            if (_fadeAlpha <= 0f) FadeInEnd();
        }
    }

    /// <summary>
    /// フェードイン、アウトタスク
    /// 黒テクスチャを全画面サイズで描画している
    /// </summary>
    private void OnGUI()
    {
        if (!_isFading) return;

        if (_blackTexture == null)
        {
            CreateBlackTexture();
        }

        GUI.color = new Color(0f, 0f, 0f, _fadeAlpha);
        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), _blackTexture);
    }
}
