/*
 * Destroys a terrain segment that is past z 10 and more than 900 units behind the player, then
 * decrements mult.tn so mult spawns the next one; a segment at z 0 decrements tn only once per
 * run, through the static once flag that start.pos 0 resets.
 */
using UnityEngine;

[System.Serializable]
public class killerrain : MonoBehaviour
{
	
	public Transform player;
	public static bool once=false;
	
	public virtual void Start(){
	
	}
	
	public virtual void Update()
	{
		if(start.pos==0){once=false;}
		
   		if(start.pos == 0   || !(this.transform.position.z + 900 >= player.transform.position.z))
			if(this.transform.position.z == 0 && !once)
			{once=true;mult.tn--;return;}
		
		if(start.pos !=0)
		if(this.transform.position.z + 900 >= player.transform.position.z)
			return;
		
   		if(this.transform.position.z > 10)
   		{
			Destroy(this.gameObject);
			mult.tn--;
		}
	}
	
}
