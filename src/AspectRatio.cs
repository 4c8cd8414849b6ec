/*
 * Positions a GUITexture in screen pixels at startup so it lands in a chosen spot whatever the
 * screen size. Awake first pins the horizontal inset against the right edge, leaving borde pixels.
 * Start then reads posicion and overwrites the vertical inset, and in some cases the horizontal
 * one too, so Awake's x only survives in cases 0, 1, 2 and 8. Each step copies pixelInset, edits
 * the copy and writes it back, because Rect is a value type.
 */
using UnityEngine;

[System.Serializable]
public class AspectRatio : MonoBehaviour
{
	public int posicion;
	public int borde;
	
	
	public virtual void  Awake (){
		// With the transform at the origin, the pixel inset alone decides where the texture sits,
		// counted from the bottom-left corner.
		transform.position = Vector3.zero;
		
		Rect inset = this.GetComponent<GUITexture> ().pixelInset;
		// Example: Screen.width 800, inset width 100 and borde 10 give x 690, leaving 10 pixels to
		// the right edge.
		inset.x = Screen.width - inset.width - borde;
		this.GetComponent<GUITexture> ().pixelInset = inset;
				
	}
	
	public virtual void  Start (){
		
	int pos = posicion;
		
		if (pos == 0) {
			Rect inset = this.GetComponent<GUITexture> ().pixelInset;
			inset.y = Screen.height - inset.height - borde;
			this.GetComponent<GUITexture> ().pixelInset = inset;
			
		} else if (pos == 1) {
				
			Rect inset = this.GetComponent<GUITexture> ().pixelInset;
			// Second slot below case 0: screen height 480, inset height 50 and borde 10 give y =
			// 480 - 100 - 20 = 360.
			inset.y = Screen.height - inset.height * 2 - borde * 2;
			this.GetComponent<GUITexture> ().pixelInset = inset;
			
		} else if (pos == 2) {
			
			Rect inset = this.GetComponent<GUITexture> ().pixelInset;
			inset.y = borde;
			this.GetComponent<GUITexture> ().pixelInset = inset;
				
		} else if (pos == 3) {
				
			transform.position = Vector3.zero;
			transform.localScale = Vector3.zero;
			// With scale zero, the texture's size comes only from this full-screen inset.
			this.GetComponent<GUITexture>().pixelInset = new Rect (0, 0, Screen.width, Screen.height);
			
		} else if (pos == 4) {
			
			Rect inset = this.GetComponent<GUITexture> ().pixelInset;
			// Screen.height / 2 is integer division, so an odd height rounds down before half the
			// inset height is subtracted.
			inset.y = Screen.height / 2 - inset.height / 2;
			this.GetComponent<GUITexture> ().pixelInset = inset;
			
			
			inset = this.GetComponent<GUITexture> ().pixelInset;
			inset.x = borde;
			this.GetComponent<GUITexture> ().pixelInset = inset;
			
		} else if (pos == 5) {
			
			Rect inset = this.GetComponent<GUITexture> ().pixelInset;
			inset.y = Screen.height / 2 + inset.height;
			this.GetComponent<GUITexture> ().pixelInset = inset;
			
			
			inset = this.GetComponent<GUITexture> ().pixelInset;
			inset.x = Screen.width / 2 - inset.width / 2;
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
			// Fourth slot from the top: 480 - 200 - 40 gives y 240 with the same numbers as case
			// 1.
			inset.y = Screen.height - inset.height * 4 - borde * 4;
			this.GetComponent<GUITexture> ().pixelInset = inset;
		}
		else
			Debug.Log("Valor incorrecto para POSICION");
	}
	
	
}
