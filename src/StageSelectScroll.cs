/*
 * On Awake, fits the stage select scroll area to the screen. The first background sprite is scaled
 * to the screen width, and half of the height that overflows the screen becomes the displacement.
 * That displacement grows the panel's clip offset and height, moves every background and sets the
 * inherited scroll borders. On iPad the displacement is zero and the top border gets an extra
 * offset.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// ステージセレクトをスクロールするためのクラス
/// </summary>
public class StageSelectScroll : NGUIScrollView
{
    /// <summary>
    /// IPAD用にずらす量
    /// </summary>
    const float IPAD_DISPLACE = 150;

    /// <summary>
    /// スクロールするエリアの背景スプライトのリスト
    /// </summary>
    public List<UISprite> BackSpriteList;

    /// <summary>
    /// 上部背景のスプライト
    /// </summary>
    public UISprite TopBackSprite;

    /// <summary>
    /// panel
    /// </summary>
    public UIPanel ScrollViewPanel;

    /// <summary>
    /// Awake this instance.
    /// </summary>
    void Awake()
    {
        {
            //画面のサイズと背景画像のサイズのアスペクト比を揃える為の係数を求める
            var aspectPernameRate = (float)Screen.width / BackSpriteList[0].width;

            //係数を掛けた後の背景画像の大きさを求める
            var backSize = BackSpriteList[0].height* aspectPernameRate;

            //上記から画面の縦のピクセル数を引く
            var displace = backSize - Screen.height;

            //二等分する
            displace *= 0.5f;

            //もしipadだったらズレを0に
            if (SystemInfo.deviceModel.Contains("iPad"))
            {
                // A zero displacement leaves the clip offset, panel height and background
                // positions unchanged.
                displace = 0;
            }

            //clipOffsetを大きくする
            Vector2 offset = ScrollViewPanel.clipOffset;
            offset.y += displace;
            // For a 640x1136 screen and a 320x800 sprite, the rate is 2, backSize is 1600 and the
            // displacement is (1600 - 1136) / 2 = 232.
            ScrollViewPanel.clipOffset = offset;

            //viewpanelのサイズも大きくする
            ScrollViewPanel.SetRect(0, 0, ScrollViewPanel.GetViewSize().x, ScrollViewPanel.GetViewSize().y + displace);

            foreach (var backSprite in BackSpriteList)
            {
                //移動後の画像のサイズに合致するようにポジションを大きくする
                var position = backSprite.gameObject.transform.localPosition;
                // Backgrounds move by the displacement times the rate, so 232 becomes 464 in the
                // example.
                position.y += displace * aspectPernameRate;
                backSprite.gameObject.transform.localPosition = position;
            }

            //範囲チェックの設定
            _underBorder = 0;

            // The top border sits below zero by the sprite height plus 2.5 times the displacement
            // converted back to sprite units by dividing by the rate.
            _topBorder = -(BackSpriteList[0].height + 2.5f * displace / aspectPernameRate);
        }

        //ipad用のチューニング
        if (SystemInfo.deviceModel.Contains("iPad"))
        {
            _topBorder -= IPAD_DISPLACE;
        }

        // The range rectangle starts at the origin and is shorter than the screen by half the top
        // background's height.
        _rangeRect = new Rect(0, 0, Screen.width, Screen.height - (TopBackSprite.localSize.y * 0.5f));
    }
}
