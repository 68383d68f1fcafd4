/*
 * Once the obstacle is past z 10 and more than 160 units behind the player, or whenever start.pos
 * is 0, destroys it and decrements obstacle.ono.
 */
using UnityEngine;

[System.Serializable]
public class killpoke : MonoBehaviour
{
	
	public Transform player;
	
	public virtual void Start()
	{
	
	}
	
	public virtual void Update()
	{
   		if(start.pos != 0 && this.transform.position.z + 160 >= player.transform.position.z)
			return;
		
   		if(this.transform.position.z > 10)
   		{
			obstacle.ono--;
			Destroy(this.gameObject);
		}
	}
	
}
