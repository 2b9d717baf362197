/*
 * Trigger that grabs a noodle by its head. When the head tip of an Udon enters, it snaps to that
 * tip, pins it with a zero-length distance joint, reparents the noodle under itself and ignores
 * every later contact.
 */
using UnityEngine;

public class UdonCatcher : MonoBehaviour {
	bool _isCatched;
	void OnTriggerEnter2D(Collider2D other) {
		if (_isCatched || other.transform.parent == null) {
			return;
		}

		var udon = other.transform.parent.gameObject.GetComponent<Udon>();
		if (udon == null)
		{
			return;
		}

		GameObject head = udon.GetComponent<Udon>().TopTip;
		// Only the head tip is caught, and any other tip passing through is ignored.
		if (head != other.gameObject)
		{
			return;
		}
		// Moving onto the tip first means the zero-length joint starts already satisfied.
		transform.position = head.transform.position;
		var joint = head.AddComponent<DistanceJoint2D>();
		joint.connectedBody = GetComponent<Rigidbody2D>();
		joint.autoConfigureDistance = false;
		joint.distance = 0f;
		
		// 自分の子に設定
		udon.transform.SetParent(transform,true);
		_isCatched = true;
	}
}
