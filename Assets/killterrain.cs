/*
 * Destroys a cloned terrain piece once the player is over 2010 units ahead on z, or at once while
 * PONMenu.clearing is set.
 */
using UnityEngine;

[System.Serializable]
public class killterrain : MonoBehaviour
{
	
	public Transform player;
	public  string myname;
	
	public virtual void Start(){
	
		myname=this.gameObject.name;
	
	}
	
	public virtual void Update()
	{
		if(!PONMenu.clearing)
   		if(this.transform.position.z + 2010 >= player.transform.position.z)
			return;
		
   		if(myname.EndsWith("(Clone)")) 
		Destroy(this.gameObject);
	
	}
}
