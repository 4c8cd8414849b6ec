/*
 * Each frame sets this object's x scale to TranslatePolice.distance divided by 400, so a distance
 * of 200 gives a scale of 0.5.
 */
using UnityEngine;

[System.Serializable]
public class NitroManager : MonoBehaviour
{
	
	public AudioClip collectBidonSound;
	private float distancePolice;
	
	public virtual void  Update (){
		distancePolice = TranslatePolice.distance/400;
		Vector3 scale = transform.localScale;
		scale.x = distancePolice;
		transform.localScale = scale;
	}
	
	
	
	
}
