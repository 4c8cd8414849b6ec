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
	
	
	/// <summary>
	/// Resets the time scale here because the game over screen slows time to 0.1 and the value
	/// carries over into the next scene.
	/// </summary>
	public virtual void  Awake (){
        Time.timeScale = 1;
		transform.position = Vector3.zero;
		
		float x = Screen.width - this.GetComponent<GUITexture> ().pixelInset.width - borde;
		Rect inset = this.GetComponent<GUITexture> ().pixelInset;
		inset.x = x;
		this.GetComponent<GUITexture> ().pixelInset = inset;
				
	}
	
	public virtual void  Start (){
		
	int pos = posicion;
		
		 // Mode 0 here is top centre, unlike AspectRatio where mode 0 keeps the right-edge x.
		 if (pos == 0) {
			//arriba c
			 float x = Screen.width / 2 - this.GetComponent<GUITexture>().pixelInset.width / 2;
			Rect inset = this.GetComponent<GUITexture> ().pixelInset;
			inset.x = x;
			this.GetComponent<GUITexture> ().pixelInset = inset;
			
			float y = Screen.height - this.GetComponent<GUITexture> ().pixelInset.height - borde;
			inset = this.GetComponent<GUITexture> ().pixelInset;
			inset.y = y;
			this.GetComponent<GUITexture> ().pixelInset = inset;
			
		} else if (pos == 1) {
			float y = Screen.height - ((this.GetComponent<GUITexture> ().pixelInset.height)*2) - (borde * 2);
			Rect inset = this.GetComponent<GUITexture> ().pixelInset;
			inset.y = y;
			this.GetComponent<GUITexture> ().pixelInset = inset;
			
		} else if (pos == 2) {
			float y = borde;
			Rect inset = this.GetComponent<GUITexture> ().pixelInset;
			inset.y = y;
			this.GetComponent<GUITexture> ().pixelInset = inset;
			
		} else if (pos == 3) {
			//center c
			float y = Screen.height / 2 - this.GetComponent<GUITexture> ().pixelInset.height / 2;
			Rect inset = this.GetComponent<GUITexture> ().pixelInset;
			inset.y = y;
			this.GetComponent<GUITexture> ().pixelInset = inset;
			
			
			float x = Screen.width / 2 - this.GetComponent<GUITexture> ().pixelInset.width / 2;
			inset = this.GetComponent<GUITexture> ().pixelInset;
			inset.x = x;
			this.GetComponent<GUITexture> ().pixelInset = inset;
			
		} else if (pos == 4) {
			//center - izq
			 float y = Screen.height / 2 - this.GetComponent<GUITexture> ().pixelInset.height / 2;
			Rect inset = this.GetComponent<GUITexture> ().pixelInset;
			inset.y = y;
			this.GetComponent<GUITexture> ().pixelInset = inset;
			
			
			float x = borde;
			inset = this.GetComponent<GUITexture> ().pixelInset;
			inset.x = x;
			this.GetComponent<GUITexture> ().pixelInset = inset;
			
		} else if (pos == 5) {
            // The bottom edge lands one texture height above the screen centre; height 600 and
            // texture 80 give y 380.
            float y = Screen.height/2 + this.GetComponent<GUITexture>().pixelInset.height;
			Rect inset = this.GetComponent<GUITexture> ().pixelInset;
			inset.y = y;
			this.GetComponent<GUITexture> ().pixelInset = inset;
			
			
			float x = Screen.width/2 - this.GetComponent<GUITexture>().pixelInset.width/2;
			inset = this.GetComponent<GUITexture> ().pixelInset;
			inset.x = x;
			this.GetComponent<GUITexture> ().pixelInset = inset;
			
		}  else if (pos == 6) {
			 float y = borde ;
			Rect inset = this.GetComponent<GUITexture> ().pixelInset;
			inset.y = y;
			this.GetComponent<GUITexture> ().pixelInset = inset;
			
			
			float x = Screen.width / 2 - this.GetComponent<GUITexture> ().pixelInset.width / 2;
			inset = this.GetComponent<GUITexture> ().pixelInset;
			inset.x = x;
			this.GetComponent<GUITexture> ().pixelInset = inset;
			
		} else if (pos == 7) {
			float y = borde ;
			Rect inset = this.GetComponent<GUITexture> ().pixelInset;
			inset.y = y;
			this.GetComponent<GUITexture> ().pixelInset = inset;
			
			
			float x = borde ;
			inset = this.GetComponent<GUITexture> ().pixelInset;
			inset.x = x;
			this.GetComponent<GUITexture> ().pixelInset = inset;
			
		} else if (pos == 8) {
			
			float y = Screen.height - ((this.GetComponent<GUITexture> ().pixelInset.height)*4) - (borde * 4);
			Rect inset = this.GetComponent<GUITexture> ().pixelInset;
			inset.y = y;
			this.GetComponent<GUITexture> ().pixelInset = inset;
		}
		else
			Debug.Log("Valor incorrecto para POSICION");
	}
	
	
	/// <summary>
	/// Reacts only when exactly one finger is down and only on the frame it touches, so a
	/// multi-touch press is ignored.
	/// </summary>
	public virtual void  Update (){
		//detecta el touch
		if (Input.touchCount == 1) {
				if (Input.GetTouch(0).phase == TouchPhase.Began) {
					// The exit check comes first, so a texture flagged with both exit and play
					// quits the app.
					if (this.GetComponent<GUITexture>().HitTest(Input.GetTouch(0).position))
						if (exit)
							Application.Quit();
						else if (play)
						{Camera.main.GetComponent<AudioSource>().Stop();
							// Stops the camera music before loading scene 0 so it does not overlap
							// the next scene's audio.
							Application.LoadLevel(0);
						}
			}
		}
	}
}
