/*
 * While PONMenu.playing is true, spins this object about the world x axis at 170 degrees per
 * second in the negative direction.
 */
using UnityEngine;

[System.Serializable]
public class daggerrotation : MonoBehaviour
{
    public float rotSpeed = 0.0f;
	
	public virtual void Start()
	{
		rotSpeed = -170;
	}
	
	public virtual void Update()
	{
	  if(PONMenu.playing)
	  {
	  transform.Rotate(rotSpeed * Time.deltaTime,0,0,Space.World);
	  }
	}
	
	public virtual void Main()
	{
	}
}
