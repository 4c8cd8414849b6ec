using UnityEngine;

[System.Serializable]
public class OnMouseEvents : MonoBehaviour
{
	
	//identificador del boton
	public string id;
	//objeto al que avisamos al pulsar
	public GameObject target;
	
	//al pulsar el boton avisamos al objetivo con "OnButton"
	public virtual void  OnMouseDown (){
		target.SendMessage("OnButton", this);
	}
}
