using UnityEngine;

[System.Serializable]
public class OnCollision : MonoBehaviour
{
	
	public GameObject FX_Rain;
	public AudioClip crash1;
	public AudioClip crash2;
	public AudioClip heySound;
	public AudioClip crazySound;
	public AudioClip watchOutSound;
	public GameObject crashSoundGO;
	public GameObject crashSound2GO;
	private int choque;
	public GameObject nitroManager;
	public GameObject policeGO;
	public GameObject GameOverGO;
	public Camera GuiCamera;
	public Camera Camara;
	public AudioClip radioPoli;
	public AudioClip noGasSound;
	public GameObject TimerGO;
	public Camera retrovisorCamera;
	
	
	public virtual void  Start (){
		GameOverGO.SetActive(false);
	}
	
	
	/// <summary>
	/// Runs every physics step while inside a trigger, so the rain stays off for the whole tunnel
	/// and nitro is sent again on every step.
	/// </summary>
	public virtual void  OnTriggerStay ( Collider  other  ){
		//comprobamos si Rainfog esta habilitado y el objeto es del tunel
		//si es así se desabilita la lluvia
		if(RainManager.rainFog){
			if(other.tag == "tunel"){
				FX_Rain.GetComponent<ParticleEmitter>().emit = false;
				FX_Rain.GetComponent<AudioSource>().volume= 0;
			}
			
		}
		if(other.tag == "destroy"){
			other.gameObject.SendMessageUpwards("Destruir");
		}
		
		if(other.tag == "nitro"){
			policeGO.SendMessage("TiempoBala");
		}
		
	}
	
	//comprobamos si hemos salido del trigger
	//en caso de ser el tunel se habilita la lluvia
	public virtual void  OnTriggerExit ( Collider  other  ){
		if(RainManager.rainFog){
			if(other.tag == "tunel"){
				// The rain volume comes back at 0.2 here, not at whatever value it had before.
				FX_Rain.GetComponent<ParticleEmitter>().emit = true;
				FX_Rain.GetComponent<AudioSource>().volume= 0.2f;
			}
			
		}
	}
	
	public virtual void  OnTriggerEnter ( Collider  other  ){
		if(other.tag == "car"){
			other.gameObject.SendMessage("FisicaYLuces");
			
			choque++;
			// Range with ints leaves out the top value, so random is 0, 1 or 2, and crash2 is used
			// in two of the three cases.
			int random = Random.Range(0,3);
			
			
			
			if(random == 0){
				
				crashSoundGO.GetComponent<AudioSource>().PlayOneShot(crash1);
				crashSound2GO.GetComponent<AudioSource>().PlayOneShot(heySound);
						
			}else if(random == 1){
				
				crashSoundGO.GetComponent<AudioSource>().PlayOneShot(crash2);
				crashSound2GO.GetComponent<AudioSource>().PlayOneShot(crazySound);
				 
			}			
			 
			else{
				
				crashSoundGO.GetComponent<AudioSource>().PlayOneShot(crash2);	
				crashSound2GO.GetComponent<AudioSource>().PlayOneShot(watchOutSound);
			}
			// Every hit with a car drops the player to speed -0.1, almost stopped.
			TranslateA.speed = -0.1f;
		}
		// The activeSelf check lets only the first contact with the police trigger game over.
		if(other.tag == "police" && !GameOverGO.activeSelf){
			//activamos la pantalla de GameOver cuando nos alcanza la poli
			GameOverGO.SetActive(true);
			//desactivamos la camara de la interfaz y la del retrovisor
			GuiCamera.enabled= false;
			retrovisorCamera.enabled = false;
			//reproducimos el sonido de la radio de la policia
			Camara.GetComponent<AudioSource>().Stop();
			Camara.GetComponent<AudioSource>().PlayOneShot(radioPoli);
			//ralentizamos el tiempo del juego
			 Time.timeScale = 0.1f;
			//sonido de fallo de gasolina
			GetComponent<AudioSource>().Stop();
			GetComponent<AudioSource>().PlayOneShot(noGasSound);
			//paramos el timer
			TimerGO.SendMessage("GameOver");
			
		}
	}
	
	
	
	
}
