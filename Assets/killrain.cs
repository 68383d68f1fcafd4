/*
 * Destroys a cloned object once the player is over 30 units ahead of it on z, or at once while
 * PONMenu.clearing is set; objects without "(Clone)" in their name are kept.
 */
using UnityEngine;

[System.Serializable]
public class killrain : MonoBehaviour
{
	
	public Transform player;
	public string myname;
	
	public Transform copy;
	
	public virtual void Start(){
	
		myname=this.gameObject.name;
		copy=this.transform;
	
	}
	
	public virtual void Update()
	{
		if(!PONMenu.clearing)
   		if(copy.transform.position.z + 30 >= player.transform.position.z)
			return;
		
   		if(myname.EndsWith("(Clone)"))
   		Destroy(this.gameObject);
	}
	
}
