/*
 * When an object whose name starts with fire enters, turns this collider off so the hit counts
 * once, then plays the sound and the die animation.
 */
using UnityEngine;

[System.Serializable]
public class demoncollider : MonoBehaviour
{
    public AudioClip s1;
	
	public virtual void OnTriggerEnter( Collider other  )
	{
	 if(other.name.StartsWith("fire"))
	 {
	  collider.enabled = false;
	  audio.PlayOneShot(s1);
	  animation.Play("die");
	 }
	}
	
	public virtual void Main()
	{
	}
}
