using UnityEngine;

[System.Serializable]
public class MoreGames : MonoBehaviour
{
	
	float timer ;
	//creamos la instancia
 	[System.NonSerialized]
	public static MoreGames instance = null;
	
	
	//creamos las funciones para esconderlo y mostrarlo desde
	//otro script
	public static void  Show (){
		if (instance != null)
			instance.gameObject.SetActive(true);
	}
	public static void  Hide (){
		if (instance != null)
			instance.gameObject.SetActive(false);
	}
	public static void  Launch (){
		if (instance != null)
			instance.OnButton();
	}
	
	/// <summary>
	/// Only the first instance is kept and survives scene loads; later copies destroy themselves,
	/// so the Chartboost events are subscribed once.
	/// </summary>
	public virtual void  Awake (){
		//comprobamos que no haya instancia para que no se repitan
		if (instance == null) {
			//si no existe, la instancia sera esta
			instance = this;
			//hacemos que no sea destruido al cambiar de escena
			DontDestroyOnLoad(this.gameObject);			
			ChartboostAndroidManager.didFinishMoreAppsEvent+=finishMoreApps;
			ChartboostAndroidManager.didFailToCacheMoreAppsEvent+=failMoreApps;
		} else
			//Destruimos la interfaz.
			GameObject.Destroy(this.gameObject);
	}
	
	
	
	/// <summary>
	/// Caches more apps once the timer runs out, then turns itself off until a Chartboost callback
	/// turns it on again.
	/// </summary>
	public virtual void  Update (){
		if(Time.time > timer){
			if(instance==this)
				ChartboostAndroid.cacheMoreApps();
			enabled=false;
		}
	}
	public virtual void  OnDestroy (){
		// Only the kept instance unsubscribes, matching the single subscription in Awake.
		if(instance == this){//sino dará error al cambiar de escena y destruir el logo de chartboots
			ChartboostAndroidManager.didFinishMoreAppsEvent-=finishMoreApps;
			ChartboostAndroidManager.didFailToCacheMoreAppsEvent-=failMoreApps;
									 
		}
	}	
	
	
	//Controlamos que cuando se pulse el boton se active la funcion "OnButton"
	public virtual void  OnButton (){
		ChartboostAndroid.showMoreApps();
	}
	
	/// <summary>
	/// After the screen is closed a new cache is requested one second later; after a failure the
	/// retry waits five seconds.
	/// </summary>
	public virtual void  finishMoreApps ( string status  ){
		timer=Time.time+1;
		enabled = true;
	}
	public virtual void  failMoreApps (){
		timer=Time.time+5;
		enabled = true;
	}
	
	
	
	
}
