/*
 * A spawner that pushes the top tip of each created Udon with a fixed force and moves the Udon
 * under the spawner's parent. Udon can come from Shot, from the base one-shot timer, or from a
 * repeating timer when endless; with _isNotOwnShot, only Shot spawns. When mixing is on, the spawn
 * whose _trueNo countdown is at zero is created as not fake.
 */
using UnityEngine;

public class UdonShooter : UdonSpawn {

  [Header("発射")]
  [SerializeField]
  private Vector2   _addForcePower;
  [SerializeField]
  private bool      _isNotOwnShot;
  [SerializeField]
  private bool      _isEndless;
  [SerializeField]
  private bool      _isMixedTrue;
  [SerializeField]
  private int       _trueNoMin;
  [SerializeField]
  private int       _trueNoMax;
  private int       _trueNo = -1;

  protected override void Awake() {
    base.Awake();

    // Integer Random.Range excludes _trueNoMax, so 0 and 3 give 0, 1 or 2, making the first,
    // second or third shot the real one.
    if(_isMixedTrue) _trueNo = Random.Range(_trueNoMin, _trueNoMax);
  }
  protected override GameObject CreateUdon() {
    bool isFake = _isFake;
    // _trueNo keeps decreasing past zero, so only one spawn sees exactly zero; without mixing it
    // starts at -1 and never matches. The inspector value is restored after the spawn.
    if(_isMixedTrue && _trueNo == 0) _isFake = false;

    var udon = base.CreateUdon();

    udon.GetComponent<Udon>().TopTip.GetComponent<Rigidbody2D>().AddForce(_addForcePower);
    // Reparenting after the base call replaces the spawner as parent while keeping the world
    // position.
    udon.transform.SetParent(transform.parent, true);

    _trueNo--;
    _isFake = isFake;
    return udon;
  }

  public void Shot() {
    CreateUdon();
  }

  protected override void Update() {
    if(_isNotOwnShot) return;

    if(!_isEndless) {
      base.Update();
      return;
    }

    // The endless branch repeats like the base timer but draws a new delay after each spawn, with
    // no count limit.
    if(!SingletonMonoBehaviour<GameManager>.Instance.IsPlayingGame || _spawnDelay == 0) return;

    _spawnDelay -= Time.deltaTime;
    if(_spawnDelay <= 0) {
      _spawnDelay = 0;
      CreateUdon();

      _spawnDelay = Random.Range(_spawnDelayMin, _spawnDelayMax);
    }
  }
}
