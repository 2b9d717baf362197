/*
 * Takes over the Ballon objects of two FixingUdonSpwan spawners once both exist and moves them
 * through a state machine. First both descend together by a fixed distance. Then, after each wait,
 * one side descends while the other rises, alternating sides until the move count is used up. At
 * that point it enters Fall and, if allowed, disconnects the Udon from one of the two Ballons.
 * Init runs on the first frame both objects are present, fixing the move count and the reference
 * heights.
 */
using UnityEngine;

public class SnotUdonController : PausingObject {
  private enum MoveState {
    None = 0,
    DownBoth,
    WaitDownLeft,
    WaitDownRight,
    DownLeft,
    DownRight,
    Fall
  }

  [SerializeField]
  private FixingUdonSpwan _leftSpwan;
  [SerializeField]
  private FixingUdonSpwan _rightSpwan;
  [SerializeField]
  private int    _moveNumMin;
  [SerializeField]
  private int    _moveNumMax;
  [SerializeField]
  private float  _moveSpeed;
  [SerializeField]
  private float  _waitTime;
  private float  _watiLimit;
  [SerializeField]
  private float  _moveDistanceFirst;
  [SerializeField]
  private float  _moveDistanceMin;
  [SerializeField]
  private float  _moveDistanceMax;
  private float  _moveDistance;

  private GameObject _leftUdon;
  private GameObject _rightUdon;

  private float _initialLeftUdonPostionY;
  private float _initialRightUdonPostionY;

  private MoveState _moveState;
  private int       _moveNum = -1;
  private bool      _isDisconnectUdon = true;

  public int  MoveNum          { set { _moveNum           = value; } }
  public bool IsDisconnectUdon { set { _isDisconnectUdon  = value; } }

  private void Init() {
    // The count is drawn only while still negative, so a value set through MoveNum beforehand is
    // kept; integer Random.Range excludes _moveNumMax.
    if(_moveNum < 0) _moveNum = Random.Range(_moveNumMin, _moveNumMax);
    _moveState = MoveState.DownBoth;
    _initialLeftUdonPostionY  = _leftUdon.transform.position.y;
    _initialRightUdonPostionY = _rightUdon.transform.position.y;
  }

  void Update() {
    _leftUdon  = SetUdonIfNeeded(_leftUdon,  _leftSpwan);
    _rightUdon = SetUdonIfNeeded(_rightUdon, _rightSpwan);
    // Nothing moves until both spawners have created their Ballon.
    if(_leftUdon == null || _rightUdon == null) return;

    // _moveState starts at None, so Init runs once, on the first frame that both objects exist.
    if(_moveState == MoveState.None) Init();

    switch(_moveState) {
      case MoveState.WaitDownLeft  :
      case MoveState.WaitDownRight : Wait();        break;
      case MoveState.DownBoth      : DownBoth();    break;
      case MoveState.DownLeft      :
      // None and Fall have no case, so after Fall, Update only refreshes the two references.
      case MoveState.DownRight     : DownOneSide(_moveState == MoveState.DownLeft); break;
    }
  }
  private void Wait() {
    _watiLimit -= Time.deltaTime;
    if(_watiLimit  <= 0) {
      _moveState = _moveState == MoveState.WaitDownLeft ? MoveState.DownLeft : MoveState.DownRight;
      _moveDistance = Random.Range(_moveDistanceMin, _moveDistanceMax);
      // _moveNum counts one-sided moves. With 2, the sequence is DownBoth, wait, one side, wait,
      // the other side, then Fall.
      _moveNum--;
    }
  }
  private void DownBoth() {
    Vector2 velocity = new Vector2(0, -_moveSpeed);

    // The drop is measured from the heights stored in Init; with a first distance of 2 and a start
    // y of 5, both stop once the left side is at y 3 or lower. The current heights then become the
    // reference for every one-sided move.
    if(_initialLeftUdonPostionY - _leftUdon.transform.position.y >= _moveDistanceFirst) {
      velocity = Vector2.zero;
      _initialLeftUdonPostionY  = _leftUdon.transform.position.y;
      _initialRightUdonPostionY = _rightUdon.transform.position.y;
      _watiLimit = _waitTime;
      // ProbabilityCalclator.DetectFromPercent(50) decides which side waits first.
      _moveState = ProbabilityCalclator.DetectFromPercent(50) ? MoveState.WaitDownLeft : MoveState.WaitDownRight;
    }

    _leftUdon.GetComponent<Rigidbody2D>().velocity  = velocity;
    _rightUdon.GetComponent<Rigidbody2D>().velocity = velocity;
  }
  private void DownOneSide(bool isLeft) {
    // The moving side descends while the other rises at the same speed. For DownLeft the left gets
    // -speed and the right +speed; for DownRight it is the reverse.
    Vector2 velocity = new Vector2(0, _moveSpeed);

    if(isLeft) {
      velocity.y *= -1;
      // The distance is measured from the heights stored at the end of DownBoth, not from where
      // the previous move ended.
      if(_initialLeftUdonPostionY - _leftUdon.transform.position.y >= _moveDistance) {
        velocity = Vector2.zero;
      }
    } else {
      if(_initialRightUdonPostionY - _rightUdon.transform.position.y >= _moveDistance) {
        velocity = Vector2.zero;
      }
    }

    _leftUdon.GetComponent<Rigidbody2D>().velocity  = velocity;
    velocity.y *= -1;
    _rightUdon.GetComponent<Rigidbody2D>().velocity = velocity;

    // Zero velocity means the moving side reached its distance on this frame, which ends the move.
    if(velocity.magnitude == 0) {
      if(_moveNum <= 0) {
        _moveState = MoveState.Fall;
        // Fall is set before this check, so a controller with the disconnect off still stops with
        // both velocities at zero.
        if(!_isDisconnectUdon) return;

        if(ProbabilityCalclator.DetectFromPercent(50)) {
          _leftUdon.GetComponent<Ballon>().DisconnectUdon();
        } else {
          _rightUdon.GetComponent<Ballon>().DisconnectUdon();
        }
      } else {
        _watiLimit = _waitTime;
        // Sides alternate: after DownRight the left waits next, and after DownLeft the right.
        _moveState = _moveState == MoveState.DownRight ? MoveState.WaitDownLeft : MoveState.WaitDownRight;
      }
    }

    return;
  }


  /// <summary>
  /// Once the spawner has a Ballon, the Ballon component is disabled, which stops its Unity update
  /// callbacks while this controller sets the velocity. An object already held is returned
  /// unchanged.
  /// </summary>
  private GameObject SetUdonIfNeeded(GameObject udon, FixingUdonSpwan spwan) {
    if(udon == null && spwan.Ballon != null) {
      spwan.Ballon.gameObject.GetComponent<Ballon>().enabled = false;
      return spwan.Ballon.gameObject;
    }

    return udon;
  }
}
