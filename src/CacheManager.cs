using UnityEngine;

/// <summary>
/// What one run carries between scenes.
/// </summary>
public class CacheManager : SingletonMonoBehaviour<CacheManager>
{
	private int _stageNo = 1;

	private bool _isClear;

	private bool _neetToShowHelp;

	public int StageNo
	{
		get
		{
			return _stageNo;
		}
		set
		{
			_stageNo = value;
		}
	}

	public bool IsClear
	{
		get
		{
			return _isClear;
		}
		set
		{
			_isClear = value;
		}
	}

	public bool NeetToShowHelp
	{
		get
		{
			return _neetToShowHelp;
		}
		set
		{
			_neetToShowHelp = value;
		}
	}

	private void Awake()
	{
		if (this != SingletonMonoBehaviour<CacheManager>.Instance)
		{
			Object.Destroy(this);
			return;
		}
	}
}
