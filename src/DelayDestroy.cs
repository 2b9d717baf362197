/*
 * Picks a random lifetime between _lifeTimeMin and _lifeTimeMax on Awake, counts it down only
 * while not paused, and calls DestroySelf once it reaches zero.
 */
using UnityEngine;

public class DelayDestroy : PausingObject
{
    #region SerializeField

    [SerializeField]
    private float _lifeTimeMin;

    [SerializeField]
    private float _lifeTimeMax;

    private float _lifeTime;

    #endregion

    #region Function

    protected virtual void Awake()
    {
        _lifeTime = Random.Range(_lifeTimeMin, _lifeTimeMax);
    }
    
    protected virtual void Update()
    {
        if (_isPausing)
        {
            return;
        }

        _lifeTime -= Time.deltaTime;

        if (_lifeTime <= 0f)
        {
            DestroySelf();
        }
    }

    #endregion
}
