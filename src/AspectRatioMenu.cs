/*
 * Places a menu GUITexture in screen pixels the same way as AspectRatio. Awake pins it to the
 * right edge minus borde, then Start picks a vertical spot from posicion, and in several cases a
 * horizontal one as well. Awake also sets Time.timeScale back to 1. Update treats a single new
 * touch inside the texture as a button press: it quits when exit is set, or else stops the main
 * camera's audio and loads scene 0 when play is set.
 */
using UnityEngine;

[System.Serializable]
public class AspectRatioMenu : MonoBehaviour
{
	public int posicion;
	public int borde;
	//boton de jugar
	public bool play;
	//boton de salir
	public bool exit;
	
	
	public virtual void  Awake (){
        // Time.timeScale is global and outlives scene loads, so this undoes any slowdown still in
        // effect when the menu scene starts.
        Time.timeScale = 1;
		transform.position = Vector3.zero;
		
		Rect inset = this.GetComponent<GUITexture> ().pixelInset;
		inset.x = Screen.width - inset.width - borde;
		this.GetComponent<GUITexture> ().pixelInset = inset;
				
	}
	
	public virtual void  Start (){
		
	int pos = posicion;
		
		 if (pos == 0) {
			//arriba c
			Rect inset = this.GetComponent<GUITexture> ().pixelInset;
			// Case 0 centers horizontally and then sits against the top. Example: Screen.width 800
			// and inset width 200 give x = 400 - 100 = 300.
			inset.x = Screen.width / 2 - inset.width / 2;
			this.GetComponent<GUITexture> ().pixelInset = inset;
			
			inset = this.GetComponent<GUITexture> ().pixelInset;
			inset.y = Screen.height - inset.height - borde;
			this.GetComponent<GUITexture> ().pixelInset = inset;
			
		} else if (pos == 1) {
			Rect inset = this.GetComponent<GUITexture> ().pixelInset;
			inset.y = Screen.height - inset.height * 2 - borde * 2;
			this.GetComponent<GUITexture> ().pixelInset = inset;
			
		} else if (pos == 2) {
			Rect inset = this.GetComponent<GUITexture> ().pixelInset;
			inset.y = borde;
			this.GetComponent<GUITexture> ().pixelInset = inset;
			
		} else if (pos == 3) {
			//center c
			Rect inset = this.GetComponent<GUITexture> ().pixelInset;
			// Case 3 centers on both axes. The halving of the screen size uses integer division
			// before the float half size is subtracted.
			inset.y = Screen.height / 2 - inset.height / 2;
			this.GetComponent<GUITexture> ().pixelInset = inset;
			
			
			inset = this.GetComponent<GUITexture> ().pixelInset;
			inset.x = Screen.width / 2 - inset.width / 2;
			this.GetComponent<GUITexture> ().pixelInset = inset;
			
		} else if (pos == 4) {
			//center - izq
			Rect inset = this.GetComponent<GUITexture> ().pixelInset;
			inset.y = Screen.height / 2 - inset.height / 2;
			this.GetComponent<GUITexture> ().pixelInset = inset;
			
			
			inset = this.GetComponent<GUITexture> ().pixelInset;
			inset.x = borde;
			this.GetComponent<GUITexture> ().pixelInset = inset;
			
		} else if (pos == 5) {
			Rect inset = this.GetComponent<GUITexture> ().pixelInset;
			// The bottom edge sits one texture height above the middle: screen height 480 and
			// inset height 50 give y = 240 + 50 = 290.
			inset.y = Screen.height/2 + inset.height;
			this.GetComponent<GUITexture> ().pixelInset = inset;
			
			
			inset = this.GetComponent<GUITexture> ().pixelInset;
			inset.x = Screen.width/2 - inset.width/2;
			this.GetComponent<GUITexture> ().pixelInset = inset;
			
		}  else if (pos == 6) {
			Rect inset = this.GetComponent<GUITexture> ().pixelInset;
			inset.y = borde;
			this.GetComponent<GUITexture> ().pixelInset = inset;
			
			
			inset = this.GetComponent<GUITexture> ().pixelInset;
			inset.x = Screen.width / 2 - inset.width / 2;
			this.GetComponent<GUITexture> ().pixelInset = inset;
			
		} else if (pos == 7) {
			Rect inset = this.GetComponent<GUITexture> ().pixelInset;
			inset.y = borde;
			this.GetComponent<GUITexture> ().pixelInset = inset;
			
			
			inset = this.GetComponent<GUITexture> ().pixelInset;
			inset.x = borde;
			this.GetComponent<GUITexture> ().pixelInset = inset;
			
		} else if (pos == 8) {
			
			Rect inset = this.GetComponent<GUITexture> ().pixelInset;
			// Example: screen height 480, inset height 50 and borde 10 give y = 480 - 200 - 40 =
			// 240.
			inset.y = Screen.height - inset.height * 4 - borde * 4;
			this.GetComponent<GUITexture> ().pixelInset = inset;
		}
		else
			Debug.Log("Valor incorrecto para POSICION");
	}
	
	
	public virtual void  Update (){
		//detecta el touch
		if (Input.touchCount == 1) {
				// Checking for Began fires once per touch, so holding a finger down does not
				// repeat the action every frame.
				if (Input.GetTouch(0).phase == TouchPhase.Began) {
					// HitTest compares the touch point with this texture's on-screen rect, so a
					// touch acts only on the button it lands on.
					if (this.GetComponent<GUITexture>().HitTest(Input.GetTouch(0).position))
						if (exit)
							Application.Quit();
						else if (play)
						{Camera.main.GetComponent<AudioSource>().Stop();
							// The main camera's audio is stopped before scene 0 loads.
							Application.LoadLevel(0);
						}
			}
		}
	}
}
