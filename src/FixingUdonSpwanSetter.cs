/*
 * Collects every FixingUdonSpwan below this object and, when enabled, turns separation on for one
 * randomly chosen spawner and off for all the others.
 */
using UnityEngine;
using System.Collections.Generic;

public class FixingUdonSpwanSetter : MonoBehaviour {

  private List<FixingUdonSpwan> _udonSpwanList;
  [SerializeField]
  private bool _isSettingSeparete;

  void Awake() {
    _udonSpwanList = new List<FixingUdonSpwan>(this.transform.GetComponentsInChildren<FixingUdonSpwan>());

    if(_isSettingSeparete) SetInfinityFixing();
  }
  private void SetInfinityFixing() {
    // Integer Random.Range excludes its upper bound, so the index lies in 0..Count-1.
    int fixingSpawn = Random.Range(0, _udonSpwanList.Count);

    for(int i = 0; i < _udonSpwanList.Count; i++) {
      _udonSpwanList[i].IsSeparate = i == fixingSpawn;
    }
  }
}
