/*
 * Shows one of two inspector strings in the GUIText according to the device language, then
 * destroys the object ten seconds after Start.
 */
using UnityEngine;

[System.Serializable]
public class LanguajeControl : MonoBehaviour
{
	
	private string idioma;
	private bool spanish;
	private bool nostars;
	private GUIText font;
	public string SpainText;
	public string EnglishText;
	
	public virtual void  Awake (){
		idioma = Application.systemLanguage.ToString();
		
		this.font = this.GetComponent<GUIText>();
	}
	
	
	public virtual void  Start (){
		// Only Spanish selects SpainText. English and every other language fall through to
		// EnglishText.
		switch (idioma) {
				
			case "Spanish":
					
					spanish = true;
					
					break;
					
			case "English":
					
					spanish = false;
					
					break;
					
			default:
				
					spanish = false;
	
					break;
				
				
				
				
			}
		LanguajeText(spanish); 
		// The second argument delays destruction by ten seconds, so the text stays on screen that
		// long.
		Destroy(this.gameObject,10);
		
	}
	
	
	public virtual void  LanguajeText ( bool spain  ){
		if(!nostars){
		if(spain){
			font.text = SpainText;
		}
		else{
			font.text = EnglishText;
		}
		}
	}
	
	
	
	
}
