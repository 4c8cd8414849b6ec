using UnityEngine;
using System.Collections;

[System.Serializable]
//requerimos autudioSource
[RequireComponent(typeof(AudioSource))]
public class MenuControl : MonoBehaviour
{
	
	public Camera cam;
	public AudioClip touchSound;
	public GUITexture GUITextureLoading;
	
	
	/// <summary>
	/// The loading image starts hidden and appears only once play is pressed. The road speed left
	/// over from the last run is cleared, so the menu traffic and the next run start at rest.
	/// </summary>
	public virtual void  Start (){
		GUITextureLoading.enabled= false;
		TranslateA.speed = 0;
		MoreGames.Show();
		
		InterstitialControl.ShowDoubleAd();
		
		AdBuddizBinding.ShowAd();
	}
	
	
	public virtual void  Update (){
		//cuando pulsemos el boton de atras del dispositivo cerramos el juego
		if (Input.GetKeyDown (KeyCode.Escape))
			Application.Quit();
		
		// Forced every frame so the menu never keeps the slowdown left over from game over.
		Time.timeScale = 1;
	}
	
	//funcion de click del menu
	public virtual IEnumerator OnButton ( OnMouseEvents button  ){
		
		// Any id other than "play" does nothing.
		if(button.id.Equals("play")){
			//reproducimos sonido de pulsado
			AudioSource.PlayClipAtPoint (touchSound,  Vector3.zero);
			GUITextureLoading.enabled= true;
			MoreGames.Hide();
			//espera de 2 segundos
			yield return new WaitForSeconds( 2);
			//cargamos nivel 2
			Application.LoadLevel(2);
		}
		
	}
	
	
	
	
}
