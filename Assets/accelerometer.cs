/*
 * Moves the player forward at a speed that grows with distance, reading the static state in start:
 * it resets while start.npos is 0 and moves the player only while start.pos is 1.
 */
using UnityEngine;

[System.Serializable]
public class accelerometer : MonoBehaviour
{
    public float xRotation = 0.0f;
    [System.NonSerialized]
    public static float speed = 0.0f;
    public GameObject player;
    public GameObject dragon;
    [System.NonSerialized]
    public static int playing = 0;
    public bool accelerate = false;
    public int cv = 0;
    public int nv = 0;
    public Vector2 startPos;
    
	public virtual void Start()
	{
	}
	
	public virtual void Update()
	{
		if(start.npos == 0)
		{
			speed = 20;
			playing = 0;
			cv = 0;
		}
		if(start.pos == 1)
		{
			  // Every 500 units of this object's z starts a new band; at z 1200 the band is 2, and
			  // moving up from band 1 adds 5 to speed, which tops out at 100.
			  nv = (int)(transform.position.z / 500);
			 if(nv > cv)
			 {
			  if(!(speed >= 100))
			  {
			   speed +=5;
			   cv = nv;
			  }
			 }
			player.transform.Translate(Vector3.forward * Time.deltaTime * speed);
		}
	}
	
	public virtual void Main()
	{
	}
}
