using UnityEngine;
using System.Collections;

[System.Serializable]
public class LoadingControl : MonoBehaviour
{
	
	public int timeLoading;
	
	public virtual void  Start (){
		StartCoroutine (TimeLoading());
	}
	
	//funcion que espera al tiempo introducido en el inspector
	//para cargar el nivel
	public virtual IEnumerator TimeLoading (){
		// timeLoading is whole seconds; zero still waits one frame before scene 1 loads.
		yield return new WaitForSeconds (timeLoading);
		Application.LoadLevel(1);
	}
	
	
	
	
}
