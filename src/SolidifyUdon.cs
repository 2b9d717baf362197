/*
 * Holds child rigidbodies kinematic for a random time, then adds an Udon component and hands the
 * bodies back to physics.
 */
using UnityEngine;

public class SolidifyUdon : PausingObject 
{
	[SerializeField] float _solidifyTimeMin;
	[SerializeField] float _solidifyTimeMax;
	float _solidifyTime;

	void Awake()
	{
		_solidifyTime = Random.Range(_solidifyTimeMin, _solidifyTimeMax);

		foreach (Rigidbody2D rigidbody in transform.GetComponentsInChildren<Rigidbody2D>())
		{
			// Kinematic bodies ignore gravity and forces, so the object stays still until Release.
			rigidbody.isKinematic = true;
		}
	}

	void Update()
	{
		// Stopping once the timer reads zero keeps Release from running more than once.
		if (_isPausing || _solidifyTime == 0f)	return;

        _solidifyTime = Mathf.Max(0f, _solidifyTime - Time.deltaTime);

		if (_solidifyTime == 0f)
		{
			Release();
		}
	}

	/// <summary>
	/// The context menu entry lets Release be triggered by hand from the editor.
	/// </summary>
	[ContextMenu("Release")]
	void Release()
	{
		gameObject.AddComponent<Udon>();

		foreach (Rigidbody2D rigidbody2D in transform.GetComponentsInChildren<Rigidbody2D>())
		{
			rigidbody2D.isKinematic = false;
		}
	}
}
