/*
 * Moves only spawned copies, whose names end in (Clone), backward at 18 units per second; the
 * placed original stays still.
 */
using UnityEngine;

[System.Serializable]
public class daggermove : MonoBehaviour
{
    public int speed = 18;
    public string myname = "";
	
	public virtual void Start()
	{
		speed = 18;
		myname = gameObject.name;
	}
	
	public virtual void Update()
	{
	 if(myname.EndsWith("(Clone)"))
	 {
	  transform.Translate(Vector3.back * Time.deltaTime * speed);
	}
	}
	
	public virtual void Main()
	{
	}
}
