using UnityEngine;

[System.Serializable]
public class ChildCount : MonoBehaviour
{
	
	/// <summary>
	/// Once the last child is gone the parent removes itself.
	/// </summary>
	public virtual void  Update (){
		//si el numero de hijos es 0, destruye el game object
		if (transform.childCount == 0)
			Destroy(this.gameObject);
	}
}
