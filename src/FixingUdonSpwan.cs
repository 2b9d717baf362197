/*
 * A spawner that holds itself still and attaches a hidden orange Ballon with no velocity to each
 * Udon it creates, exposing the latest one through Ballon. When separation is on, a countdown
 * drawn once in Awake calls DisconnectUdon on that Ballon when it expires.
 */
using UnityEngine;

public class FixingUdonSpwan : UdonSpawn {

  [Header("------固定------")]
  [SerializeField]
  private bool _isSeparate = true;
  [SerializeField]
  private float _fixingTimeMin;
  [SerializeField]
  private float _fixingTimeMax;
  private float _fixingTime;

  private Ballon _ballon;

  public bool IsSeparate { set { _isSeparate = value; } }
  public Ballon Ballon   { get { return _ballon;      } }

  protected override void Awake() {
    base.Awake();

    _fixingTime = Random.Range(_fixingTimeMin, _fixingTimeMax);
  }

  protected override GameObject CreateUdon() {
    GameObject udon = base.CreateUdon();
    GameObject ballonObject = Instantiate(Resources.Load("Prefab/Ballon")) as GameObject;
    ballonObject.SetActive(true);

    // Only the most recent Ballon is kept; an earlier one is no longer reachable from here.
    _ballon = ballonObject.GetComponent<Ballon>();
    _ballon.Init(udon, BallonColor.Orenge, Vector2.zero, 0, Vector2.zero);
    _ballon.HideImage();

    return udon;
  }

  // Update is called once per frame
  protected override void Update() {
    base.Update();
    // Velocity is zeroed every frame before the early return, so the spawner stays put even while
    // paused or after separating.
    GetComponent<Rigidbody2D>().velocity = Vector2.zero;
    if(!SingletonMonoBehaviour<GameManager>.Instance.IsPlayingGame || _fixingTime == 0 || !_isSeparate) return;

    _fixingTime -= Time.deltaTime;
    if(_fixingTime <= 0) {
      // Setting the timer to exactly zero makes the check above skip every later frame, so
      // DisconnectUdon is called once.
      _fixingTime = 0;
      _ballon.DisconnectUdon();
    }
  }
}
