/*
 * One bead of a noodle chain. Init sets the material and visibility, and fake beads also shrink to
 * 0.6 scale. SetDisplayType turns a copy into a visual filler that drops its collider and
 * rigidbody, then each frame sits midway between two tips and copies the visibility of the earlier
 * one. Physics beads forward goal, game-over and collision contacts to the Udon on their parent.
 */
using UnityEngine;

public class UdonFragment : MonoBehaviour {
	[SerializeField]
	Material _normalMaterial;
	[SerializeField]
	Material _fakeMaterial;
	[SerializeField]
	GameObject  _previousTip;
	[SerializeField]
	GameObject  _nextTip;
	[SerializeField]
	bool  _isDisplayType;
	bool  _isGoal;
	public void Init(bool isFake,bool isHidden){
		if(isFake){
			gameObject.GetComponent<SpriteRenderer>().material = _fakeMaterial;
			transform.setLocalScale(0.6f,0.6f,0.6f);
		}
		else{
			gameObject.GetComponent<SpriteRenderer>().material = _normalMaterial;
		}
		gameObject.GetComponent<SpriteRenderer> ().enabled = !isHidden;
	}
	public void SetDisplayType(GameObject previousTip,GameObject nextTip){
		_isDisplayType = true;
		name = "SetDisplayType";
		// 重複したcollider2Dとrigidbody2Dを削除
		Destroy (gameObject.GetComponent<Collider2D>());
		// Filler copies lose their physics here, so they never trigger the contact handlers below.
		Destroy (gameObject.GetComponent<Rigidbody2D>());
		_previousTip = previousTip;
		_nextTip = nextTip;
	}
	void Update () {
		if (_isDisplayType) 
		{
			// This places the filler at the midpoint, so tips at x 1.0 and 1.2 give 1.1.
			transform.position = (_previousTip.transform.position + _nextTip.transform.position) * 0.5f;
			GetComponent<SpriteRenderer> ().enabled = _previousTip.GetComponent<SpriteRenderer> ().enabled;
		}
	}
	// ゲームオーバーや指定の場所に着いた時にそれぞれの処理を行う
	void OnTriggerEnter2D(Collider2D other){
		// ゴールしてたら何もしない
		if (_isGoal) {
			return;
		}
		if (other.gameObject.tag.Equals("GoalPoint")) {
			// The flag is latched before reporting, so each bead counts toward Goal at most once.
			_isGoal = true;
			transform.parent.gameObject.GetComponent<Udon> ().Goal ();
		} else if (other.gameObject.tag.Equals("GameOverLine")) {
			// Game-over is not latched and can repeat, but GameEnd returns early once play has
			// stopped.
			transform.parent.gameObject.GetComponent<Udon> ().GameOver ();
		}
	}
	void OnCollisionEnter2D(Collision2D collision2D){
		transform.parent.gameObject.GetComponent<Udon> ().CollisionEnter (collision2D.gameObject);
	}
}
