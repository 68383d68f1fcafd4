/*
 * Plays the dragon's fly animation with glide queued after it, and logs each frame whether glide
 * is playing.
 */
using UnityEngine;

[System.Serializable]
public class cutPONMenu : MonoBehaviour
{
    public Transform dragon;
	
	public virtual void Start()
	{
	  dragon.animation.Play("fly");
	  dragon.animation.PlayQueued("glide");
	}
	
	public virtual void Update()
	{
	  Debug.Log(""+dragon.animation.IsPlaying("glide")+"");
	}
	
	public virtual void Main()
	{
	}
}
