/*
 * Randomises a set of bars at Start. It shuffles the list, then optionally gives each bar's child
 * spawner a staggered delay by its shuffled position. It can also move each bar's child
 * UdonCatcher by a random amount. Finally it deactivates the catcher of one bar at index 3 or
 * higher. The gizmo draws each catcher's allowed offset box.
 */
using UnityEngine;
using System.Collections.Generic;

public class FlowingUdonSettter : MonoBehaviour {

  [SerializeField]
  private List<GameObject> _barList;
  [SerializeField]
  private bool             _isSettingSpawnDelay;
  [SerializeField]
  private bool             _isSettingCatcherPostion;
  [SerializeField]
  private Vector2          _catcherPostionToleranceMin;
  [SerializeField]
  private Vector2          _catcherPostionToleranceMax;

  void Start() {
    // Each slot is swapped with a random slot, so the delays and the deactivated bar below follow
    // a random order.
    for(int i = 0; i < _barList.Count; i++) {
      int index    = Random.Range(0, _barList.Count);
      var bar      = _barList[i];
      _barList[i]  = _barList[index];
      _barList[index] = bar;
    }

    if(_isSettingSpawnDelay) {
      for(int i = 0; i < _barList.Count; i++) {
        // Delays grow by 0.8 seconds per position: index 0 gets 0.1, index 1 gets 0.9 and index 2
        // gets 1.7.
        _barList[i].transform.GetComponentInChildren<UdonSpawn>().SpawnDelay = 0.8f * i + 0.1f;
      }
    }
    if(_isSettingCatcherPostion) {
      foreach(var bar in _barList) {
        GameObject catcher = bar.transform.GetComponentInChildren<UdonCatcher>().gameObject;

        // The x and y arguments are each drawn between the matching components of the min and max
        // vectors, with 0 passed for z.
        catcher.transform.addPosition(
          Random.Range(_catcherPostionToleranceMin.x, _catcherPostionToleranceMax.x),
          Random.Range(_catcherPostionToleranceMin.y, _catcherPostionToleranceMax.y),
          0
        );
      }
    }

    // Integer Random.Range excludes Count, so the index runs from 3 to Count-1 and the first three
    // shuffled bars are never picked.
    int barNum = Random.Range(3, _barList.Count);
    _barList[barNum].transform.GetComponentInChildren<UdonCatcher>().gameObject.SetActive(false);
  }

  protected virtual void OnDrawGizmos() {
    if(!_isSettingCatcherPostion) return;

    Gizmos.color = new Color(1f, 0, 0, .5f);

    foreach(var bar in _barList) {
      // GetComponentInChildren ignores inactive objects by default, so a catcher deactivated at
      // Start is skipped rather than drawn.
      if(bar.transform.GetComponentInChildren<UdonCatcher>() == null) continue;

      GameObject catcher = bar.transform.GetComponentInChildren<UdonCatcher>().gameObject;
      Vector3 center = catcher.transform.position;
      center.x += (_catcherPostionToleranceMax.x + _catcherPostionToleranceMin.x) * 0.5f;
      center.y += (_catcherPostionToleranceMax.y + _catcherPostionToleranceMin.y) * 0.5f;

      // Each side is floored at 0.1 so that an axis with equal min and max still shows a thin box.
      Vector3 size = _catcherPostionToleranceMax - _catcherPostionToleranceMin;
      size.x       = Mathf.Max(0.1f, size.x);
      size.y       = Mathf.Max(0.1f, size.y);

      Gizmos.DrawCube(center, size);
    }
  }
}
