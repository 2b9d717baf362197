/*
 * Multiplies the velocity of a body tagged "Udon" by a configured rate on each physics step that
 * the contact lasts, so the effect compounds over the contact.
 */
using UnityEngine;

/// <summary>
/// 加速させるバーとなるクラス
/// </summary>
public class AccelerationBar : MonoBehaviour
{

    #region UNITY_METHOD

    [SerializeField]
    float _accelerationRate = 1;

    /// <summary>
    /// 対象に当たった時の処理をする。
    /// </summary>
    /// <param name="collision2D">Collision2 d.</param>
    void OnCollisionStay2D(Collision2D collision2D)
    {
        if (collision2D.gameObject.tag != "Udon")
        {
            return;
        }

        var rigibodyGetter = collision2D.gameObject.GetComponent<Rigidbody2D>();

        if (rigibodyGetter == null)
        {
            return;
        }

        // With a rate of 1.1, three contact steps leave the body at about 1.331 times its original
        // speed.
        rigibodyGetter.velocity = rigibodyGetter.velocity*_accelerationRate;
    }

    #endregion


}
