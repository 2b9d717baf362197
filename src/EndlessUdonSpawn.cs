/*
 * Replaces the one-shot base Update with a repeating timer. Each time the delay runs out it spawns
 * an Udon and draws a fresh delay, stopping after UdonNum spawns.
 */
using UnityEngine;

public class EndlessUdonSpawn : UdonSpawn {

  /// <summary> うどんの数 指定がなければ無限に出る </summary>
  private int _udonNum = -1;

  public int UdonNum { set { _udonNum = value; } }

  // Update is called once per frame
  protected override void Update() {
    if(!SingletonMonoBehaviour<GameManager>.Instance.IsPlayingGame || _spawnDelay == 0 || _udonNum == 0) return;

    _spawnDelay -= Time.deltaTime;
    if(_spawnDelay <= 0) {
      _spawnDelay = 0;
      CreateUdon();

      // The count runs down from the set value, so 3 gives three spawns. The default of -1 only
      // moves further below zero, so that spawner never stops.
      _udonNum--;

      _spawnDelay = Random.Range(_spawnDelayMin, _spawnDelayMax);
    }
  }
}
