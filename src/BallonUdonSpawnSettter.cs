using UnityEngine;

public class BallonUdonSpawnSettter : UdonSpawnSettter {
  [Header("------風船------")]
  [SerializeField]
  private bool _isSettingBurst;

  public bool IsSettingBurst { set { _isSettingBurst = value; } }

  // Use this for initialization
  protected override void Start() {
    base.Start();

    // Runs after base.Start, which fills _udonSpwanList. Every spawner must be a BallonUdonSpawn
    // or the cast throws.
    if(_isSettingBurst) SetBurst();
  }

  private void SetBurst() {
    // Exactly one randomly chosen spawner keeps bursting; all the others are set not to burst.
    int burstSpawn = Random.Range(0, _udonSpwanList.Count);

    for(int i = 0; i < _udonSpwanList.Count; i++) {
      ((BallonUdonSpawn)_udonSpwanList[i]).IsBurst = i == burstSpawn;
    }
  }
}
