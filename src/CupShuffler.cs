/*
 * Shuffles the child cups, then lowers and overturns them. Awake collects each child with its
 * position and makes its body kinematic. After a 2 s wait the first child of each cup's UdonSpawn
 * is hidden. Each round permutes the goal spots, glides every cup there over _shuffleTime and
 * waits _shuffleSpan, until _shuffleCount reaches zero. The cups then drop by _downHeight, unless
 * it is 0. Last they spin until one reaches the (90, 180] range, and then all are set to 180°,
 * stopped, made kinematic and their hidden child shown again.
 */
using System.Collections.Generic;
using UnityEngine;

public class CupShuffler : PausingObject
{
    #region Variable

    private State _state = State.WaitStart;

    [SerializeField]
    private float _shuffleTime;

    private float _shuffleLimit;

    [SerializeField]
    private float _shuffleSpan;

    [SerializeField]
    private int _shuffleCount;

    [SerializeField]
    private float _angularVelocity;

    [SerializeField]
    private float _downHeight;

    private List<GameObject> _cupList = new List<GameObject>();

    private List<Vector3> _startPointList = new List<Vector3>();

    private List<Vector3> _goalPointList = new List<Vector3>();

    /// <summary>
    /// Delay before the first round; between rounds it is reset to _shuffleSpan.
    /// </summary>
    private float _waitTime = 2f;

    #endregion

    #region Function

    private void Awake()
    {
        foreach (Transform child in transform)
        {
            _cupList.Add(child.gameObject);
            _startPointList.Add(child.gameObject.transform.position);
            // Goals start as the cups' own spots, so swaps only ever permute those spots.
            _goalPointList.Add(child.gameObject.transform.position);
            child.gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
        }
    }

    private void Update()
    {
        if (_isPausing)
        {
            return;
        }

        if ((_state == State.WaitStart) || (_state == State.WaitShuffle))
        {
            WaitShuffle();
        }
        else if (_state == State.Shuffle)
        {
            Shuffle();
        }
        else if (_state == State.Up)
        {
            Up();
        }
        else if (_state == State.Rotate)
        {
            Rotate();
        }
    }

    private void WaitShuffle()
    {
        _waitTime -= Time.deltaTime;
        if (_waitTime > 0f)
        {
            return;
        }

        if (_state == State.WaitStart)
        {
            foreach (var cup in _cupList)
            {
                cup.GetComponentInChildren<UdonSpawn>().gameObject.transform.GetChild(0).gameObject.SetActive(false);
            }
        }

        // カップのゴールを更新
        for (int i = 0; i < _goalPointList.Count; i++)
        {
            // Each slot swaps with a random slot, possibly itself, so a cup can keep its spot in a
            // round.
            int rand = Random.Range(0, _goalPointList.Count);
            Vector3 temp = _goalPointList[i];
            _goalPointList[i] = _goalPointList[rand];
            _goalPointList[rand] = temp;

            // Records where each cup is at round start; Up measures the drop from these heights.
            _startPointList[i] = _cupList[i].transform.position;
        }

        _shuffleLimit = _shuffleTime;
        // With a count of 3, three rounds run before leaving the shuffle.
        _shuffleCount--;
        _state = State.Shuffle;
    }

    private void Shuffle()
    {
        _shuffleLimit = Mathf.Max(0f, _shuffleLimit - Time.deltaTime);

        // 補間率
        for (int i = 0; i < _goalPointList.Count; i++)
        {
            Vector3 prev = _cupList[i].transform.position;
            float rate = _shuffleLimit / _shuffleTime;
            // Blends from the current position, not the round start, so motion eases out: with
            // _shuffleTime 1 and a 0.1 s frame, rate 0.9 covers 10% of the gap, the next frame at
            // rate 0.8 covers 20% of what remains, and rate 0 lands on the goal.
            Vector3 current = prev * rate + _goalPointList[i] * (1f - rate);
            _cupList[i].transform.position = current;
        }

        if (_shuffleLimit > 0f)
        {
            return;
        }

        for (int i = 0; i < _goalPointList.Count; i++)
        {
            // Snaps exactly onto the goals so no blending error carries into the next round.
            _cupList[i].transform.position = _goalPointList[i];
        }

        if (_shuffleCount == 0)
        {
            // A zero _downHeight skips the drop and goes straight to rotating.
            _state = (_downHeight == 0) ? State.Rotate : State.Up;
        }
        else
        {
            _state = State.WaitShuffle;
            _waitTime = _shuffleSpan;
        }
    }

    private void Up()
    {
        for (int i = 0; i < _goalPointList.Count; i++)
        {
            Vector3 pos = _cupList[i].transform.position;
            // Every cup sinks 5 units per second.
            pos.y -= 5f * Time.deltaTime;
            _cupList[i].transform.position = pos;
        }

        // Only cup 0's drop is checked; the loop below then sets every cup's final height.
        if ((_startPointList[0].y - _cupList[0].transform.position.y) < _downHeight)
        {
            return;
        }

        for (int i = 0; i < _goalPointList.Count; i++)
        {
            // Each cup stays where the last shuffle left it and ends _downHeight below its height
            // when that shuffle began.
            Vector3 pos = _cupList[i].transform.position;
            pos.y = _startPointList[i].y - _downHeight;
            _cupList[i].transform.position = pos;
        }

        _state = State.Rotate;
    }

    private void Rotate()
    {
        bool isNeedToWait = false;

        foreach (GameObject obj in _cupList)
        {
            float z = obj.transform.rotation.eulerAngles.z;
            obj.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezePosition;

            // Once any single cup reaches (90, 180], all cups finish together below.
            if (z <= 180f && z > 90f)
            {
                isNeedToWait = true;
            }
            else
            {
                obj.GetComponent<Rigidbody2D>().angularVelocity = _angularVelocity;
            }
        }

        if (!isNeedToWait)
        {
            return;
        }

        // End matches no branch in Update, so the shuffler stops acting.
        _state = State.End;
        foreach (GameObject obj in _cupList)
        {
            obj.transform.rotationZ(180f);
            obj.GetComponent<Rigidbody2D>().angularVelocity = 0f;
            obj.GetComponent<Rigidbody2D>().isKinematic = true;
            // Shows again the child hidden when the first wait ended.
            obj.GetComponentInChildren<UdonSpawn>().gameObject.transform.GetChild(0).gameObject.SetActive(true);
        }
    }

    #endregion

    #region Extension

    private enum State
    {
        WaitStart,
        WaitShuffle,
        Shuffle,
        Up,
        Rotate,
        End,
    }

    #endregion
}
