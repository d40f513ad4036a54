/*
 * Swings this object about its local z axis while tilting it a fixed 26 degrees on x, one step per
 * physics tick, and exposes the negated angle as nowAngle. startArrow raises isPlay and starts the
 * coroutine, and stopArrow only clears the flag. Awake zeroes the step size, so angleSeconds must
 * be set before startArrow or nothing moves.
 */
using UnityEngine;
using System.Collections;

public class ArrowAngle : MonoBehaviour {

    private const float angleDefault = 26f;
    public float minAngle = -35f;
    public float maxAngle = 35f;

    /// <summary>
    /// angle move seconds
    /// </summary>
    private float _angleSeconds = 0f;
    private float _nowAngle = 0f;
    private bool isPlay = false;

    private float _introWind = 0;

    void Awake(){
        this.isPlay = true;
        this.angleSeconds = 0f;
    }

    // Use this for initialization
    void Start () {
    }

    private IEnumerator angleCorutine(){
        float angle = 0;
        // The step is read once, so changing angleSeconds mid-swing has no effect until the next
        // startArrow.
        float angleGap = 1f * this._angleSeconds;

        while(this.isPlay){
            this.transform.localRotation = Quaternion.Euler(angleDefault, 0, angle);

            // Direction flips only after a limit is passed, so with step 1 and maxAngle 35 the
            // angle goes 35, 36, then back to 35.
            if(angle < minAngle && angle < 0){
                angleGap *= -1f;
            }else if(angle > maxAngle && angle > 0){
                angleGap *= -1f;
            }

            angle += angleGap;
            nowAngle = -angle;

            // Outside the intro, the swing ends when nowAngle exactly equals the negated intro
            // wind. For example, wind 10 matches once angle reaches 10.
            if(!GameMainManager.Instance.isInstroFlag()
               && -this._introWind == this.nowAngle){
                GameMainManager.Instance.showIntroBG();
                break;
            }
            yield return new WaitForFixedUpdate();
        }
    }

    public float nowAngle{
        get{return this._nowAngle;}
        set{this._nowAngle = value;}
    }

    public void stopArrow(){
        this.isPlay = false;
    }

    public void startArrow(){
        this.isPlay = true;

        StartCoroutine(this.angleCorutine());
    }

    /// <summary>
    /// Gets or sets the angle seconds.
    /// </summary>
    /// <value>The angle seconds.</value>
    public float angleSeconds{
        get{return this._angleSeconds;}
        set{this._angleSeconds = value;}
    }

    public void setIntroWind(float wind){
        this._introWind = wind;
    }

}
