/*
 * Base spawner: instantiates the Prefab/Udon resource and places it at the spawner or at a random
 * offset. It rotates the Udon by _angle, initialises it with the fake, hidden and length settings,
 * and parents it to the spawner. Update counts _spawnDelay down while the game is playing and
 * spawns once when it runs out; a delay of exactly zero leaves the spawner idle. Subclasses extend
 * CreateUdon and Update, and values set through the setters take effect if they arrive before the
 * countdown ends.
 */
using UnityEngine;
using System.Collections.Generic;

public class UdonSpawn : MonoBehaviour {

  [SerializeField]
  protected float _length;
  [SerializeField]
  protected float _angle;
  [SerializeField]
  protected float _spawnDelayMin;
  [SerializeField]
  protected float _spawnDelayMax;
  [SerializeField]
  protected Vector2 _toleranceMin;
  [SerializeField]
  protected Vector2 _toleranceMax;
  [SerializeField]
  protected bool  _isFake;
  [SerializeField]
  protected bool  _isHideen;

  protected float _spawnDelay;

  [SerializeField]
  protected List<Vector2> _spawnPointList = new List<Vector2>();
  [SerializeField]
  private int _layerNo = -1;

  public bool  IsFake     { set { _isFake      = value; } }
  public float SpawnDelay {
    set { _spawnDelay = value; }
  }

  protected virtual void Awake() {
    // Float Random.Range includes both ends. A zero draw becomes -1, so the first playing Update
    // still spawns at once instead of the zero reading as idle.
    _spawnDelay = Random.Range(_spawnDelayMin, _spawnDelayMax);
    if(_spawnDelay == 0) _spawnDelay = -1;
  }

  protected virtual GameObject CreateUdon() {
    GameObject udon = Instantiate(Resources.Load("Prefab/Udon")) as GameObject;

    Vector3 spawnPoint = transform.position;

    // Listed points take priority: one is picked at random and added to the position, and the
    // tolerance box is used only when the list is empty.
    if(_spawnPointList.Count > 0) {
      spawnPoint += (Vector3)_spawnPointList[Random.Range(0, _spawnPointList.Count)];
    } else {
      // Each axis is drawn separately; min (-1, 0) and max (1, 2) place the Udon anywhere from 1
      // left to 1 right of the spawner and 0 to 2 above it.
      spawnPoint.x += Random.Range(_toleranceMin.x, _toleranceMax.x);
      spawnPoint.y += Random.Range(_toleranceMin.y, _toleranceMax.y);
    }
    udon.transform.position = spawnPoint;
    // The rotation is absolute about z, so the spawner's own rotation is not applied.
    udon.transform.rotation = Quaternion.Euler(new Vector3(0, 0, _angle));

    udon.GetComponent<Udon>().Init(_isFake, _isHideen, _length);

    // Toggling off and on makes Unity run the Udon's OnDisable and OnEnable after Init has set it
    // up.
    udon.SetActive(false);
    udon.SetActive(true);

    // worldPositionStays true keeps the placement computed above.
    udon.transform.SetParent(transform, true);

    // The default -1 skips the layer change.
    if(_layerNo != -1) udon.SetLayer(_layerNo, true);
    return udon;
  }

  protected virtual void Update() {
    if(!SingletonMonoBehaviour<GameManager>.Instance.IsPlayingGame || _spawnDelay == 0) return;

    _spawnDelay -= Time.deltaTime;
    if(_spawnDelay <= 0) {
      // Zeroing stops the countdown, so the base spawner creates one Udon per delay; setting
      // SpawnDelay again rearms it.
      _spawnDelay = 0;
      CreateUdon();
    }
  }

  protected virtual void OnDrawGizmos() {
    Gizmos.DrawWireSphere(transform.position, .2f);
    Gizmos.color = new Color(1f, 0f, 0f, .5f);

    if(_spawnPointList.Count > 0) {
      foreach(var spawnPoint in _spawnPointList) {
        OnDrawSpwanPoint(spawnPoint);
      }
    } else {
      Vector3 center = transform.position;
      // The box centre is the midpoint of the tolerance range and its size is the range width,
      // floored at 0.1 so that a zero range still shows.
      center.x += (_toleranceMax.x + _toleranceMin.x) * 0.5f;
      center.y += (_toleranceMax.y + _toleranceMin.y) * 0.5f;

      Vector3 size = _toleranceMax - _toleranceMin;
      size.x       = Mathf.Max(0.1f, size.x);
      size.y       = Mathf.Max(0.1f, size.y);
      OnDrawSpwanRange(center, size);
    }

    Vector3 angle = Vector3.zero;
    // The direction of _angle is drawn as a ray _length long; for example, 90 degrees points
    // straight up.
    angle.x = Mathf.Cos(Mathf.Deg2Rad * _angle);
    angle.y = Mathf.Sin(Mathf.Deg2Rad * _angle);

    Gizmos.color = new Color(0f, 0f, 1f, .5f);
    Gizmos.DrawRay(transform.position, angle * _length);
  }

  protected virtual void OnDrawSpwanPoint(Vector2 spawnPoint) {
    Gizmos.DrawWireSphere(transform.position + (Vector3)spawnPoint, .2f);
  }
  protected virtual void OnDrawSpwanRange(Vector3 toleranceCenter, Vector3 toleranceSize) {
    Gizmos.DrawCube(toleranceCenter, toleranceSize);
  }
}
