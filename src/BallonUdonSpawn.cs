/*
 * Extends the spawner so that each created Udon also gets a Ballon instance from the Prefab/Ballon
 * resource. That Ballon is initialised with a colour, a sideways velocity, a reflection line and a
 * burst threshold. The burst height is drawn per spawn between the min and max fields, or replaced
 * by float.MaxValue when bursting is switched off through IsBurst. OnDrawGizmos adds markers for
 * the reflection lines, the burst band and the initial velocity on top of the base spawner's
 * gizmos.
 */
using UnityEngine;

public class BallonUdonSpawn : UdonSpawn {

  [Header("------風船------")]
  [SerializeField]
  private BallonColor _color;
  /// <summary> 3 : 横方向の速度 </summary>
  [SerializeField]
  private Vector2 _velocity;
  /// <summary> 3 : 反射する線 </summary>
  [SerializeField]
  private float _crosscutLine;
  /// <summary> 3 : 破裂タイミングの判定の上限の最小値 </summary>
  [SerializeField]
  private float _burstHeightMin;
  /// <summary> 3 : 破裂タイミングの判定の上限の最大値 </summary>
  [SerializeField]
  private float _burstHeightMax;
  /// <summary> 3 : 破裂タイミングの判定を行うX軸の境界線 </summary>
  [SerializeField]
  private float _burstBorderX;
  /// <summary> 3 : 破裂するかどうか </summary>
  [SerializeField]
  private bool  _isBurst = true;

  public bool IsBurst { set { _isBurst = value; } }

  protected override GameObject CreateUdon() {
    GameObject udon = base.CreateUdon();
    GameObject ballonObject = Instantiate(Resources.Load("Prefab/Ballon")) as GameObject;
    ballonObject.SetActive(true);

    float burstHeight = Random.Range(_burstHeightMin, _burstHeightMax);
    // With bursting off, the drawn height is discarded and Ballon.Init receives the largest float
    // as its height.
    if(!_isBurst) burstHeight = float.MaxValue;

    // Packs two values into one Vector2: x is the absolute border, so a negative inspector entry
    // acts like a positive one, and y is the height. For example, border -1.5 and height 4 give
    // (1.5, 4).
    Vector2 burstBorderHeight = new Vector2(Mathf.Abs(_burstBorderX), burstHeight);
    ballonObject.GetComponent<Ballon>().Init(udon, _color, _velocity, _crosscutLine, burstBorderHeight);

    return udon;
  }

  protected virtual void OnDrawGizmos() {
    base.OnDrawGizmos();

    // 反射線
    Gizmos.color = new Color(1f, 1f, 0f, .5f);
    // A mirrored pair of lines is drawn at x = -_crosscutLine and +_crosscutLine in world space,
    // from y -10 to 10, whatever the spawner's position.
    Gizmos.DrawLine(
      new Vector3(-_crosscutLine, -10),
      new Vector3(-_crosscutLine,  10)
    );
    Gizmos.DrawLine(
      new Vector3( _crosscutLine, -10),
      new Vector3( _crosscutLine,  10)
    );

    if(_isBurst) {
      // 破裂エリア
      Gizmos.color = new Color(1f, 0, 0, .5f);

      Vector3 size = Vector3.zero;
      size.x = Mathf.Abs(_burstBorderX * 2f);
      // The band between the burst limits is drawn centred on world x 0. For example, min 2 and
      // max 6 give a box 4 tall centred at y 4, twice the border wide.
      size.y = _burstHeightMax - _burstHeightMin;

      Vector3 center = Vector3.zero;
      center.y = (_burstHeightMax + _burstHeightMin) * 0.5f;

      OnDrawSpwanRange(center, size);
    }

    // 初速度
    Gizmos.color = new Color(0, 1f, 1f, .5f);
    // The initial velocity is drawn from the spawner's position at ten times its length.
    Gizmos.DrawLine(transform.position, transform.position + (Vector3)_velocity * 10);
  }
}
