/*
 * Moves this object forward at 10 units per second; the value set in Start replaces the inspector
 * speed.
 */
using UnityEngine;

[System.Serializable]
public class cutmove : MonoBehaviour
{
    public int speed = 0;
	
	public virtual void Start()
	{
     speed = 10;
	}
	
	public virtual void Update()
	{
	 transform.Translate(Vector3.forward * Time.deltaTime * speed);
	}
	
	public virtual void Main()
	{
	}
}
