/*
 * Builds and drives one noodle. Init clones a template fragment into a chain of physics tips along
 * local x until their summed radii reach the requested length. It links each tip to the previous
 * one with a limited hinge and a spring, and places a collider-less display fragment between each
 * pair. It counts the tips that have not yet reached the goal, and fragments report goal,
 * game-over and collision contacts back here. A real noodle ends the game with a clear or a miss,
 * while a fake one only deletes itself.
 */
using UnityEngine;

public class Udon : MonoBehaviour {
	const float ANGLE_LIMIT = 20f;
	[SerializeField]
	GameObject _tipOriginal;
	GameObject _topTip;
	int _notGoalTipNum;
	bool _isFake;
	GameObject _lastCollisionObject;
	public GameObject TopTip{
		get{
			return _topTip;
		}
	}

	void Awake ()
	{
		// The subscriptions made here are removed again in Delete before the object is destroyed.
		SingletonMonoBehaviour<GameManager>.Instance.OnPause += Pause;
		SingletonMonoBehaviour<GameManager>.Instance.OnResume += Resume;
	}
	public void Init(bool isFake,bool isHidden,float length){
		// Dividing by the local x scale converts the length to local units, so length 6 at scale 2
		// becomes 3.
		length /= transform.localScale.x;
		GameObject previousTip = null;
		float sumLength = 0f;
		_isFake = isFake;
		// The template is set up before cloning so every clone inherits its material, scale and
		// visibility.
		_tipOriginal.GetComponent<UdonFragment> ().Init (_isFake, isHidden);
		while(sumLength < length){
			GameObject currentTip = (GameObject)Instantiate(_tipOriginal);
			currentTip.transform.SetParent(transform,false);
			_notGoalTipNum++;
			// The collider radius serves as spacing. With radius 0.1, tips sit at x = 0.1, 0.2,
			// 0.3 and so on, and the last tip may pass the length by less than one radius.
			float currentWidth = currentTip.GetComponent<CircleCollider2D>().radius;
			sumLength += currentWidth;
			Vector3 position = _tipOriginal.transform.localPosition;
			position.x = sumLength;
			currentTip.transform.localPosition = position;
			currentTip.transform.rotation = Quaternion.identity ;
			// The first tip becomes the unjointed head exposed as TopTip, and each later tip
			// attaches to the one before it.
			if(_topTip == null)
			{
				previousTip = currentTip;
				_topTip = currentTip;
			}
			else {
				HingeJoint2D joint = currentTip.AddComponent<HingeJoint2D>();
				joint.connectedBody = previousTip.GetComponent<Rigidbody2D>();
				joint.connectedAnchor = new Vector2(currentWidth,0);
				JointAngleLimits2D limits = joint.limits;
				// Each joint may bend at most 20 degrees either way.
				limits.min = -ANGLE_LIMIT;
				limits.max = ANGLE_LIMIT;
				joint.limits = limits;
				joint.useLimits = true;
				// バネがわりに設定
				SpringJoint2D spring = currentTip.AddComponent<SpringJoint2D>();
				spring.connectedBody = previousTip.GetComponent<Rigidbody2D>();
				spring.frequency = 40;
				// Display fragments are not counted in _notGoalTipNum, so only physics tips take
				// part in the goal check.
				GameObject tipFragment =  (GameObject)Instantiate(_tipOriginal);
				tipFragment.transform.SetParent(transform,false);
				tipFragment.GetComponent<UdonFragment>().SetDisplayType(previousTip,currentTip);
				previousTip = currentTip;
			}
		}
		
		gameObject.SetLayer (_isFake ? LayerNo.SOBA : LayerNo.UDON, true);
		// Init relies on the template, so destroying it here makes Init a one-time call per
		// noodle.
		Destroy (_tipOriginal);
	}
	
	public void Delete(){
		SingletonMonoBehaviour<GameManager>.Instance.OnPause -= Pause;
		SingletonMonoBehaviour<GameManager>.Instance.OnResume -= Resume;
		Destroy (gameObject);
	}
	
	void Pause(){
		Rigidbody2D[] rigidbodys = transform.GetComponentsInChildren<Rigidbody2D> ();
			
		foreach (Rigidbody2D rigidbody in rigidbodys) {
			rigidbody.Pause (rigidbody.gameObject);
		}
	}

	void Resume(){
		Rigidbody2D[] rigidbodys = transform.GetComponentsInChildren<Rigidbody2D>();
		
		foreach(Rigidbody2D rigidbody in rigidbodys){
			rigidbody.Resume(rigidbody.gameObject);
		}
	}
	//  ゴールしていないつぶつぶを減らし、つぶつぶが全てゴールしたら終了
	public void Goal(){
		// With 20 tips, the 20th Goal call finishes the noodle. Each fragment reports its goal
		// once because of its own _isGoal flag.
		_notGoalTipNum--;
		if (_notGoalTipNum > 0) {
			return;
		}
		if(_isFake){
			Delete();
		}
		else {
			SingletonMonoBehaviour<GameManager>.Instance.GameEnd(true);
		}
	}
	public void GameOver(){
		if (_isFake) {
			Delete();
		} else {
			SingletonMonoBehaviour<GameManager>.Instance.GameEnd(false);
		}
	}
	public void CollisionEnter(GameObject target){
		// Contacts with Udon-tagged objects are ignored, and a repeat contact with the same object
		// plays no sound, so the sound plays once per new surface touched.
		if (target.tag == "Udon" || _lastCollisionObject == target) {
			return;
		}
		SingletonMonoBehaviour<SEManager>.Instance.PlaySE ("SE_Fall", 0f, 1f);
		_lastCollisionObject = target;
	}
}
