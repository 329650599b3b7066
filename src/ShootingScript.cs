/*
 * Each frame while the target is active, this object turns to face a point xOffset units below the
 * target's world x, kept at this object's own height.
 */
using UnityEngine;

public class ShootingScript : MonoBehaviour {
    public Transform target;
    public float xOffset = 3.5f;

    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
		if(target.gameObject.activeSelf)
		{
			Vector3 targetPos = target.position;
      	  targetPos.y = transform.position.y;
	       
	        

	        targetPos.x = targetPos.x - xOffset;
	        transform.LookAt(targetPos);
		}
	}
}
