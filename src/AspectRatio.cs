using UnityEngine;

[System.Serializable]
public class AspectRatio : MonoBehaviour
{
	public int posicion;
	public int borde;
	
	
	/// <summary>
	/// Runs before Start, so every layout mode begins with the texture pushed to the right edge,
	/// borde pixels in; modes that set x later override it.
	/// </summary>
	public virtual void  Awake (){
		transform.position = Vector3.zero;
		
		float x = Screen.width - this.GetComponent<GUITexture> ().pixelInset.width - borde;
		Rect inset = this.GetComponent<GUITexture> ().pixelInset;
		inset.x = x;
		this.GetComponent<GUITexture> ().pixelInset = inset;
				
	}
	
	public virtual void  Start (){
		
	// Only y is set for modes 0, 1, 2 and 8, so those keep the right-edge x from Awake.
	int pos = posicion;
		
		if (pos == 0) {
			float y = Screen.height - this.GetComponent<GUITexture> ().pixelInset.height - borde;
			Rect inset = this.GetComponent<GUITexture> ().pixelInset;
			inset.y = y;
			this.GetComponent<GUITexture> ().pixelInset = inset;
			
		} else if (pos == 1) {
				
			// Mode 1 sits one texture height plus one border below mode 0, e.g. height 600,
			// texture 100, borde 10 gives y 380.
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
				
			transform.position = Vector3.zero;
			transform.localScale = Vector3.zero;
			// Mode 3 stretches the texture over the whole screen, replacing both the x from Awake
			// and the inspector size.
			this.GetComponent<GUITexture>().pixelInset = new Rect (0, 0, Screen.width, Screen.height);
			
		} else if (pos == 4) {
			
			// Screen.height / 2 is integer division, so on an odd height the centre is rounded
			// down by half a pixel.
			float y = Screen.height / 2 - this.GetComponent<GUITexture> ().pixelInset.height / 2;
			Rect inset = this.GetComponent<GUITexture> ().pixelInset;
			inset.y = y;
			this.GetComponent<GUITexture> ().pixelInset = inset;
			
			
			float x = borde;
			inset = this.GetComponent<GUITexture> ().pixelInset;
			inset.x = x;
			this.GetComponent<GUITexture> ().pixelInset = inset;
			
		} else if (pos == 5) {
			
			// Mode 5 puts the bottom edge one texture height above the centre, not the texture
			// centred on it.
			float y = Screen.height / 2 + this.GetComponent<GUITexture> ().pixelInset.height  ;
			Rect inset = this.GetComponent<GUITexture> ().pixelInset;
			inset.y = y;
			this.GetComponent<GUITexture> ().pixelInset = inset;
			
			
			float x = Screen.width / 2 - this.GetComponent<GUITexture> ().pixelInset.width / 2;
			inset = this.GetComponent<GUITexture> ().pixelInset;
			inset.x = x;
			this.GetComponent<GUITexture> ().pixelInset = inset;
			
		}  else if (pos == 6) {
			
			float y = borde;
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
			
			// Mode 8 is four rows down from the top: height 600, texture 100, borde 10 gives y
			// 160, and a small screen can push it below zero.
			float y = Screen.height - ((this.GetComponent<GUITexture> ().pixelInset.height)*4) - (borde * 4);
			Rect inset = this.GetComponent<GUITexture> ().pixelInset;
			inset.y = y;
			this.GetComponent<GUITexture> ().pixelInset = inset;
		}
		else
			Debug.Log("Valor incorrecto para POSICION");
	}
	
	
}
