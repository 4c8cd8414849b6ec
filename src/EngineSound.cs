/*
 * Drives the engine pitch each frame from the shared road speed, and turns a separate braking
 * sound up or down.
 */
using UnityEngine;

[System.Serializable]
public class EngineSound : MonoBehaviour
{
	
	public float minPitch;
	public float maxPitch;
	public float maxSpeed;
	private float pitchModifier;
	public GameObject FrenoSound;
	
	
	public EngineSound (){
		minPitch = 1f;
		maxPitch = 2f;
		maxSpeed = 20f;
	}
	
	
	public virtual void  Update (){
		pitchModifier = maxPitch - minPitch;
		
		// Speed is negated because it grows negative. Example: pitch limits 1 and 2, maxSpeed 20
		// and speed -10 give 1 + 0.5 = 1.5.
		this.GetComponent<AudioSource>().pitch = minPitch + (-TranslateA.speed/maxSpeed * pitchModifier);
		
		//miraremos si se ha pulsado
		if(Input.GetMouseButton(0) && TranslateA.speed < 0.1f){
			//sonido de frenaso
			FrenoSound.GetComponent<AudioSource>().volume= 1;
			
		}else{
		
		FrenoSound.GetComponent<AudioSource>().volume= 0;
		}
	}
}
