/*
 * Each frame copies only the x of PuntaBarra, keeping this object's own y and z.
 */
using UnityEngine;

[System.Serializable]
public class FollowBar : MonoBehaviour
{
	
	public Transform PuntaBarra;
	
	public virtual void  Update (){
		Vector3 position = transform.position;
		position.x = PuntaBarra.position.x;
		transform.position = position;
	}
}
