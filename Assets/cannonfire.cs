/*
 * When an object named dragon_skin enters this trigger, plays the fire sound and spawns a bullet
 * copy and a smoke copy near the cannon.
 */
using UnityEngine;

[System.Serializable]
public class cannonfire : MonoBehaviour
{
    public Transform bullet;
    public Transform smoke;
    public AudioClip firesound;
	
	public virtual void OnTriggerEnter( Collider other  )
	{
	  if(other.name == "dragon_skin")
	  {
	    audio.PlayOneShot(firesound);
		// Both copies sit 4 units lower in z than the cannon, the smoke also 1 unit lower, and
		// each is set active after it is spawned.
		Transform bulletInstance = (Transform)UnityEngine.Object.Instantiate(bullet,new Vector3(transform.position.x, transform.position.y, transform.position.z-4),Quaternion.Euler(0,0,0));
	    bulletInstance.active = true;
	   
	   Transform smokeInstance = (Transform)UnityEngine.Object.Instantiate(smoke,new Vector3(transform.position.x, transform.position.y-1, transform.position.z-4),Quaternion.identity);
	   smokeInstance.active = true;
	  }
	}
	
	public virtual void Main()
	{
	}
}
