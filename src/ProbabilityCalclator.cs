/*
 * Makes random draws in two ways. A percent chance becomes a boolean by scaling it to whole
 * numbers, and a key is picked from a dictionary of weights. The int overloads convert their input
 * to floats and delegate to the float versions.
 */
using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// とうせんを司るクラス
/// </summary>
public static class ProbabilityCalclator
{
    /// <summary>
    /// 確率( 1 ~ 100 % )を入力し、trueかfalseかを抽出する。
    /// </summary>
    public static bool DetectFromPercent(int percent)
    {
        return DetectFromPercent((float)percent);
    }

    /// <summary>
    /// 確率( 1 ~ 100 % )を入力し、trueかfalseかを抽出する。
    /// </summary>
    public static bool DetectFromPercent(float percent)
    {

        //小数点何桁まで対応するか
        int figure = 0;
        //小数点があったら、小数点のあとの桁数を取得する
        if (percent.ToString().IndexOf(".") > 0)
        {
            //小数点で分解する
            var separete = percent.ToString().Split(".");

            //小数点の後ろの桁数を求める。
            figure = separete[1].Length;
        }

        //補正用変数を求める
        var collectValue = (int)Mathf.Pow(10, figure);

        //暫定最大値
        var maxValueExceptCollect = 100 * collectValue;

        //暫定比較値
        var targetValueExcectCollect = (int)(collectValue * percent);

        // For 12.5, there is one decimal digit, so collectValue is 10. The integer draw is 0 to
        // 999 with the maximum excluded, and values below 125 return true, which gives 12.5%.
        return Random.Range(0, maxValueExceptCollect) < targetValueExcectCollect;
    }

    /// <summary>
    /// 抽選内容を辞書データで受け取り、抽選結果を返す。
    /// </summary>
    /// <returns>The random from dict.</returns>
    /// <param name="targetDict">Target dict.</param>
    public static T DetermineFromDict<T>(Dictionary<T, int> targetDict)
    {

        //Dictinoryデータの型に変更
        var convertedDict = new Dictionary<T, float>();
        foreach (var dict in targetDict)
        {
            // Add would throw on a duplicate, but the keys come from another dictionary and are
            // already distinct.
            convertedDict.Add(dict.Key, dict.Value);
        }

        //抽選をする。
        return DetermineFromDict<T>(convertedDict);
    }

    /// <summary>
    /// 確率を辞書データで受け取り、抽選結果を返す。
    /// </summary>
    /// <returns>The from dict.</returns>
    /// <param name="targetDict">Target dict.</param>
    public static T DetermineFromDict<T>(Dictionary<T, float> targetDict)
    {

        //抽選対象の最大値
        float maxDictValue = 0;
        // The weights are summed so that the draw falls between 0 and the total. A weight of 30
        // out of a total of 100 covers 30% of that range.
        foreach (var value in targetDict.Values)
        {
            maxDictValue += value;
        }

        //抽選対象をランダムで取得する
        var selectValue = Random.Range(0, maxDictValue);

        //抽選対象を引き、どのキーが0を下回ったか調べる
        foreach (var dict in targetDict)
        {
            //抽選対象を引く
            selectValue -= dict.Value;

            //0を下回ったら、そのキーのオブジェクトを返す
            if (selectValue < 0)
            {
                // With weights A=1 and B=3, a draw of 2.5 leaves 1.5 after A and -1.5 after B, so
                // B is returned.
                return dict.Key;
            }
        }

        // This is reached when no remainder drops below zero, for example a draw equal to the
        // total or all weights being zero. An empty dictionary makes the fallback indexing throw.
        Debug.LogError("抽選ができませんでした");

        //取得ができなかったらkeyを配列化して初めての値を返す
        return new List<T>(targetDict.Keys)[0];
    }
}
