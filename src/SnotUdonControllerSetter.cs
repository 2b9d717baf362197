/*
 * In Awake, gives every listed SnotUdonController the same move count, drawn once between the min
 * and max. It turns the disconnect on for one randomly picked controller and off for all the
 * others. Awake runs before the controllers' first Update, so their Init keeps this count.
 */
using UnityEngine;
using System.Collections.Generic;

public class SnotUdonControllerSetter : MonoBehaviour {

  [SerializeField]
  private List<SnotUdonController> _snotUdonControllerList;
  [SerializeField]
  private int  _moveNumMin;
  [SerializeField]
  private int  _moveNumMax;

  // Use this for initialization
  void Awake () {
    int moveNum        = Random.Range(_moveNumMin, _moveNumMax);
    // Integer Random.Range excludes Count, so the index lies in 0..Count-1.
    int disconnectNum  = Random.Range(0, _snotUdonControllerList.Count);

    for(int i = 0; i < _snotUdonControllerList.Count; i++) {
      _snotUdonControllerList[i].MoveNum         = moveNum;
      _snotUdonControllerList[i].IsDisconnectUdon = i == disconnectNum;
    }
  }

  void Start () {

  }

  // Update is called once per frame
  void Update () {

  }
}
