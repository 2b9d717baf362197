/*
 * Shows the objects in _bumperList one at a time, in list order. A timer drains at 1.5 times real
 * time and steps to the next object when it hits zero. After the last object it wraps to the first
 * and adds _animationDelay as a longer hold.
 */
using System.Collections.Generic;
using UnityEngine;

public class Bumper : PausingObject
{
    #region Constant

    private const float DELTA_TIME_RATE = 1.5f;

    #endregion

    #region SerializeField

    [SerializeField]
    private List<GameObject> _bumperList;

    #endregion

    #region Variable

    private int _animationNo = 0;

    [SerializeField]
    private float _animationDelay;

    [SerializeField]
    private float _animationTime;

    private float _switchingLimit;

    #endregion

    #region Function

    private void Awake()
    {
        _switchingLimit = _animationTime;
        // Starting at Count makes the first UpdateAnimation wrap to index 0, so the first object
        // shows with the extra delay added.
        _animationNo = _bumperList.Count;
        UpdateAnimation();
    }

    private void Update()
    {
        if (_isPausing)
        {
            return;
        }

        // With _animationTime 0.3, one object stays shown for 0.2 s of real time.
        _switchingLimit -= Time.deltaTime * DELTA_TIME_RATE;

        if (_switchingLimit <= 0f)
        {
            _switchingLimit = _animationTime;
            _animationNo++;
            UpdateAnimation();
        }
    }

    private void UpdateAnimation()
    {
        if (_animationNo >= _bumperList.Count)
        {
            _animationNo = 0;
            // Added rather than assigned, so the hold on the first object is _animationTime +
            // _animationDelay.
            _switchingLimit += _animationDelay;
        }

        for (int i = 0; i < _bumperList.Count; i++)
        {
            _bumperList[i].SetActive(i == _animationNo);
        }
    }

    #endregion
}
