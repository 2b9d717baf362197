/*
 * Keeps a TextMesh at a fixed on-screen size set by fontScale, whatever its fontSize, by scaling
 * the transform inversely, in the editor too.
 */
using UnityEngine;

/// <summary>
/// TextMeshのポイント数をInspector上で設定した値で固定する
/// フォントサイズプロパティからスケールを調整する処理
/// </summary>
[ExecuteInEditMode]
public class FontScalable : MonoBehaviour {

	TextMesh tetxMesh;

	[Range(1, 6)]
    public float fontScale = 1;

    void Start ()
    {
        tetxMesh = this.GetComponent<TextMesh>();
    }

    void Update ()
    {
        var localScaleVec = new Vector3(1, 1, 1) * fontScale;

        // フォントサイズが0のとき、デフォルト値にセットされるので、
        // 該当する12をここにセット
        var fontSize = tetxMesh.fontSize;
        fontSize = (fontSize == 0) ? 12 : fontSize;

        // スケール調整値
        var adjustFontScale = 12.8f / fontSize;
        // Example: fontSize 64 and fontScale 2 give 2 × 12.8 / 64 = 0.4.
        transform.localScale = localScaleVec * adjustFontScale;
    }
}
