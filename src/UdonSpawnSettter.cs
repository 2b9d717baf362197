/*
 * Gathers every UdonSpawn below this object. It can make all but one randomly chosen spawner fake,
 * and it can assign staggered spawn delays in shuffled order.
 */
using UnityEngine;
using System.Collections.Generic;

public class UdonSpawnSettter : MonoBehaviour {

  protected List<UdonSpawn> _udonSpwanList;
  [SerializeField]
  protected bool _isSettingFake;
  [SerializeField]
  protected bool _isSettingSpawnDelay;
  [SerializeField]
  protected float _spawnSpan;

  // Start, so that every spawner has drawn its own delay in Awake before it is set here.
  protected virtual void Start() {
    _udonSpwanList = new List<UdonSpawn>(this.transform.GetComponentsInChildren<UdonSpawn>());

    if(_isSettingFake) SetFake();
    if(_isSettingSpawnDelay) SetSpawnDelay();
  }
  private void SetFake() {
    int fakeSpawn = Random.Range(0, _udonSpwanList.Count);

    for(int i = 0; i < _udonSpwanList.Count; i++) {
      // The chosen index is the only real spawner; with three spawners and index 1, spawners 0 and
      // 2 become fake.
      _udonSpwanList[i].IsFake = !(i == fakeSpawn);
    }
  }
  private void SetSpawnDelay() {
    for(int i = 0; i < _udonSpwanList.Count; i++) {
      // The shuffle reorders _udonSpwanList itself, and subclasses read that list after
      // base.Start.
      int index     = Random.Range(0, _udonSpwanList.Count);
      var bar       = _udonSpwanList[i];
      _udonSpwanList[i] = _udonSpwanList[index];
      _udonSpwanList[index] = bar;
    }

    for(int i = 0; i < _udonSpwanList.Count; i++) {
      // Delays are whole multiples of _spawnSpan in shuffled order; a span of 1.5 gives 1.5, 3 and
      // 4.5 seconds to three spawners.
      _udonSpwanList[i].SpawnDelay = _spawnSpan * (i + 1);
    }
  }
}
