/*
 * Counts the Udon objects that enter this trigger, deletes each one and spares only the Nth, where
 * N is drawn at random in Awake and passed to the EndlessUdonSpawn.
 */
using UnityEngine;

public class DeleteUdonLine : MonoBehaviour
{
	[SerializeField] int _notDeleteNoMin;
	[SerializeField] int _notDeleteNoMax;
	[SerializeField] EndlessUdonSpawn _endlessUdonSpawn;

	int _notDeleteNo;

	Udon _notDeleteUdon;
	

	void Awake()
	{
		// The integer Random.Range excludes its maximum, so min 3 and max 6 gives 3, 4 or 5.
		_notDeleteNo = Random.Range(_notDeleteNoMin, _notDeleteNoMax);

		if (_endlessUdonSpawn != null)
		{
			_endlessUdonSpawn.UdonNum = _notDeleteNo;
		}
	}

    void OnTriggerEnter2D(Collider2D other)
	{
		Udon udon = other.transform.parent.gameObject.GetComponent<Udon>();
		if (udon == null || udon == _notDeleteUdon)	return;
		// With a count of 3, the first two entries are deleted and the third is kept; later
		// entries take the count below zero and are deleted.
		_notDeleteNo--;
		if (_notDeleteNo == 0)
		{
			_notDeleteUdon = udon;
		}
		else
		{
			udon.Delete();
		}
	}
}
