/*
 * Stretches a GUITexture over the whole screen once in Awake. The transform is zeroed so that the
 * pixel inset alone sets the texture's size and place.
 */
using UnityEngine;

[System.Serializable]
public class GUITextureManager : MonoBehaviour
{
	
	public virtual void  Awake (){
		
		transform.position = Vector3.zero;
		transform.localScale = Vector3.zero;
		Rect inset = this.GetComponent<GUITexture>().pixelInset;
		inset.width = Screen.width;
		this.GetComponent<GUITexture>().pixelInset = inset;
		inset = this.GetComponent<GUITexture>().pixelInset;
		inset.height = Screen.height;
		this.GetComponent<GUITexture>().pixelInset = inset;
		       
		       
		inset = this.GetComponent<GUITexture>().pixelInset;
		// The width and height were just set to the screen size, so x and y both end up 0.
		inset.x = Screen.width - inset.width;
		this.GetComponent<GUITexture>().pixelInset = inset;
		inset = this.GetComponent<GUITexture>().pixelInset;
		inset.y = Screen.height - inset.height;
		this.GetComponent<GUITexture>().pixelInset = inset;
		
	}
	
	
	
	
}
