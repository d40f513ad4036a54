/*
 * Marks a Paper-tagged object as scored the first time it enters the trigger and starts the box
 * animation. Later entries are ignored.
 */
using UnityEngine;

public class PaperTargetZone : MonoBehaviour {
    
    void OnTriggerEnter(Collider coll) {
        if(coll.CompareTag("Paper")) {
            if(!coll.GetComponent<PaperObject>().isSuccessZone) {
                Debug.Log("SucessZone!!");

                coll.GetComponent<PaperObject>().isSuccessZone = true;
                 
                GameMainManager.Instance.startBoxAni();
            }
        }

    }
}
