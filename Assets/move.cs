using UnityEngine;

[System.Serializable]
public class move : MonoBehaviour
{
	
	public int speed;
	public int f;
	public string myname;

	// Use this for initialization
	public virtual void Start ()
	{
		speed=PONMenu.carspeed;
		myname=this.gameObject.name;
	}
	
	// Update is called once per frame
	public virtual void Update ()
	{
		// Only clones move, and only while PONMenu.playing. Speed is read from PONMenu.carspeed
		// once, at Start.
		if(PONMenu.playing)
		if(myname.EndsWith("(Clone)"))
		transform.Translate(Vector3.forward*Time.deltaTime * speed) ;
	}
	
}
