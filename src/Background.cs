/*
 * Scales this object's sprite uniformly to the main orthographic camera's view with point
 * filtering. An animation event calls finishBackFlashAni to clear the back-flash flag.
 */
using UnityEngine;

public class Background : MonoBehaviour {

	public float targetAspect;

	void  Start (){
	}

	private void fitCameraWidth(){
        // A missing renderer makes the method return without changing the scale.
        SpriteRenderer sImage = (SpriteRenderer)GetComponent("Renderer");
        if (sImage==null) return;
		sImage.sprite.texture.filterMode = FilterMode.Point;
        // Worked example: orthographicSize 5 on a 1080x1920 screen gives a view height of 10 and a
        // width of 10/1920*1080 = 5.625. A sprite 2.25 wide is then scaled by 2.5.
        double spriteWidth = sImage.sprite.bounds.size.x;
        Debug.Log("width: "+spriteWidth);
        
        //カメラの視野の高さ = カメラの視野の"縦の長さ" × 2
        double cameraFieldHeight = Camera.main.orthographicSize * 2;
        
        // カメラの視野の横の長さ = カメラの縦横比× カメラの視野の"縦の長さ"
        double cameraFieldWidth = cameraFieldHeight / Screen.height * Screen.width;
        //　差分 = カメラの視野の横の長さ / スプライトの元の幅
        transform.localScale = new Vector2(1, 1) * (float)(cameraFieldWidth / spriteWidth);
	}

	private void fitCameraHeight(){
		SpriteRenderer sImage = (SpriteRenderer)GetComponent("Renderer");
		if (sImage==null) return;
		sImage.sprite.texture.filterMode = FilterMode.Point;
		double spriteHeight = sImage.sprite.bounds.size.y;
		
		//カメラの視野の高さ = カメラの視野の"縦の長さ" × 2
		double cameraFieldHeight = Camera.main.orthographicSize * 2;
		double cameraFieldWidth = cameraFieldHeight / Screen.height * Screen.width;
		// The view width is divided by the sprite height here, so the uniform scale follows the
		// sprite's height.
		transform.localScale = new Vector2(1, 1) * (float)(cameraFieldWidth / spriteHeight);
	}

    public void finishBackFlashAni(){
        // Clearing the bool stops the back-flash animation from starting again.
        this.gameObject.GetComponent<Animator>().SetBool("isBackFlash", false);
    }
}
