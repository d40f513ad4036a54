/*
 * Drives one thrown paper ball. setInit freezes it as kinematic for reuse, and setTargetObject
 * must come before starThrowPaper. The throw sets a ballistic velocity toward the target, replaces
 * x with an angle-based value and starts two coroutines. moveSlerp pushes x sideways with wind for
 * the flight time, and removeObject returns the ball to the pool after three seconds. Collisions
 * mark the throw unclean, and the first floor hit reports a miss, while PaperTargetZone sets
 * isSuccessZone.
 */
using UnityEngine;
using System.Collections;

public class PaperObject : MonoBehaviour {

	private GameObject _targetObj;
    private float _wind = 0;
    private float _angle = 0;
    
	private float _totalFlightTime;
	private float _gravity;

    public bool isSuccessZone = false;
    public bool isClean = true;

    private bool _isFloorCollider = false;

    public float wind{get{return _wind;} set{_wind = value;}}
    public float angle{get{return _angle;} set{_angle = value;}}
    public float gravity{get{return _gravity;} set{_gravity = value;}}

    public void setInit(){
        // Freezing every position and making the body kinematic holds the ball still until the
        // next throw.
        this.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY;
        this.GetComponent<Rigidbody>().isKinematic = true;
        this.isClean = true;
        this.isSuccessZone = false;
        // Resetting the floor flag lets the floor miss logic run again on the next throw.
        this._isFloorCollider = false;
    }
    
    public void starThrowPaper() {
        this.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
        this.GetComponent<Rigidbody>().isKinematic = false;
		this.GetComponent<Rigidbody>().WakeUp();

		Vector3 velocity = this.findInitialVelocity(this.transform.position, this._targetObj.transform.position, 1f, 0.5f);
		// Sideways aim comes only from the angle, so angle 20 gives an x velocity of 2 and the
		// target's x offset is ignored.
		velocity = new Vector3(_angle * 0.1f, velocity.y, velocity.z);
		
		this.GetComponent<Rigidbody>().velocity = velocity;
        Vector3 toTarget = this._targetObj.transform.position - this.gameObject.transform.position;
        // appying torque to make the obstacle rotate.
		this.GetComponent<Rigidbody>().AddTorque(toTarget.x, toTarget.y, toTarget.z, ForceMode.Force);
		
		StartCoroutine(this.moveSlerp());
	}

    public void setTargetObject(GameObject obj){
        this._targetObj = obj;
    }

	private IEnumerator moveSlerp() {
        //３秒たってSceneから消す
        StartCoroutine(this.removeObject());

        // The sideways factor is fixed for the throw. Each frame adds x times elapsed time times
        // deltaTime, so the push grows linearly. For example, wind 2 and gravity 1 at 0.5 seconds
        // with a 0.02 frame add 0.02.
        float x = wind * _gravity;

		float elapse_time = 0.0f;
		Rigidbody rigidBody = (Rigidbody)this.gameObject.GetComponent (typeof(Rigidbody));
		// The loop relies on _totalFlightTime from findInitialVelocity, so it is valid only after
		// the velocity has been computed.
		while (elapse_time < this._totalFlightTime) {
			Vector3 velocity = rigidBody.velocity;
			velocity.x += x * elapse_time * Time.deltaTime;
			rigidBody.velocity = velocity;

			elapse_time += Time.deltaTime;
			yield return null;
		}
	}
    
    /// <summary>
    /// 飛んでいくpaperが消える処理
    /// </summary>
    /// <returns>The object.</returns>
    private IEnumerator removeObject()
    {
        yield return new WaitForSeconds(3.0f);
        // The floor is excluded because the floor collision has already reported the miss.
        if(!this.isSuccessZone && !this._isFloorCollider){
            GameMainManager.Instance.missShotEffectAniStart();
        }

		// An inactive object is not handed back to the pool.
		if(this.gameObject.activeSelf) {
            GamePoolManager.Instance.removePaperObject(this.gameObject);
		}
    }    
    
    /// <summary>
    /// Worked example: start (0,0,0) and target (0,1,4) give a flat distance of 4.5 after the
    /// offset. The peak height is max(2, 2.25) = 2.25, so v.y ≈ 6.64 with gravity 9.81. Rise and
    /// fall take 0.677 and 0.505 seconds, and forward speed is 4.5/1.182 ≈ 3.81. The start must be
    /// below the peak, or Sqrt receives a negative value and returns NaN.
    /// </summary>
    private Vector3 findInitialVelocity(Vector3 startPosition, Vector3 finalPosition, float maxHeightOffset = 1f, float rangeOffset = 0.5f) {
		Vector3 v;
		v = new Vector3();
		
		Vector3 targetXZ = new Vector3(finalPosition.x, 0, finalPosition.z) - new Vector3(startPosition.x, 0, startPosition.z);
		float distace_xz = targetXZ.magnitude;
		distace_xz += rangeOffset;
		Vector3 direction_xz = targetXZ.normalized;
		
		float maxHeight = finalPosition.y + maxHeightOffset;
		if ((distace_xz / 2) > maxHeight) maxHeight = distace_xz / 2;
		v.y = Mathf.Sqrt(-2 * Physics.gravity.y * (maxHeight - startPosition.y));
		
		float timeMax = Mathf.Sqrt(-2 * (maxHeight - startPosition.y) / Physics.gravity.y);
		float timeEnd = Mathf.Sqrt(-2 * (maxHeight - finalPosition.y) / Physics.gravity.y);
		this._totalFlightTime = timeMax + timeEnd;
		
		float speedXZ = distace_xz / this._totalFlightTime;
		v.x = speedXZ * direction_xz.x;
		v.z = speedXZ * direction_xz.z;
		
		return v;
	}

    private void OnCollisionEnter(Collision collision) {
        // Touching anything except the success zone marks the throw unclean, unless clean debug
        // mode forces it to stay clean.
        if(collision.collider.tag != "SuccessZone"){
            if(GameMainManager.Instance._isCleanDebug){
                this.isClean = true;
            }else{
                this.isClean = false;
            }
        }

        // The floor is handled only once per throw, and setInit clears the guard.
        if(collision.collider.tag.Equals("Floor") && !this._isFloorCollider){
            GameMainManager.Instance.missParticle(this.gameObject);
            this._isFloorCollider = true;

            if(GameMainManager.Instance._isCleanDebug){
                GameMainManager.Instance.startBoxAni();
            }else{
                Debug.Log("FailedZone");
                if(!this.isSuccessZone){
                    GameMainManager.Instance.missShotEffectAniStart();
                }
            }
        }
    }
}
