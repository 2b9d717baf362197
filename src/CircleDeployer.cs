/*
 * Spreads this object's direct children evenly around a circle of the configured radius, centred
 * on its position and ordered by name. The layout runs again on Awake, on each inspector change
 * and from the context menu.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class CircleDeployer : MonoBehaviour
{
    /// <summary>
    /// 円の半径
    /// </summary>
    [SerializeField] float _radius;

    #region UNITY_METHOD

    /// <summary>
    /// Awake this instance.
    /// </summary>
    void Awake()
    {
        Deploy();
    }


    private void OnValidate()
    {
        Deploy();
    }

    #endregion

    /// <summary>
    /// 配置する。
    /// </summary>
    [ContextMenu("Deploy")]
    void Deploy()
    {
        List<GameObject> children = new List<GameObject>();
        foreach (Transform child in transform)
        {
            children.Add(child.gameObject);
        }

        //彼らを名前でソートする。
        children.Sort(
            delegate (GameObject a, GameObject b) {
                // Name order decides the slots: the first name takes the top of the circle and
                // later names follow clockwise.
                return string.Compare(a.name, b.name);
            }
        );

        //オブジェクトの配置位置を求める
        var delta = 360f / transform.childCount;
        // With no children, delta becomes infinite, but the loop body never runs.
        for (int i = 0; i < children.Count; i++)
        {
            //中心座標
            var enter = transform.position;

            //角度
            var angle = (90 - delta * i) * Mathf.Deg2Rad;

            //中心座標からの位置
            enter.x += _radius * Mathf.Cos(angle);
            // With four children, delta is 90, so children 0 to 3 sit at 90, 0, -90 and -180
            // degrees: top, right, bottom and left.
            enter.y += _radius * Mathf.Sin(angle);

            //オブジェクトを移動させる。
            children[i].transform.position = enter;
        }

    }
}
