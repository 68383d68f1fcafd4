/*
 * While start.pos is 1 and fewer than three obstacles are live, spawns one obstacle per frame at x
 * about 1000 and z gap, then advances gap by ogap (60). Each time this object's z passes another
 * multiple of 500 with no shield active, the spawn is o10, placed low or high at random; otherwise
 * one of o1 to o9 is picked. start.pos 0 resets gap to 120 and ono and c to 0.
 */
using UnityEngine;

[System.Serializable]
public class obstacle : MonoBehaviour
{
	
	public Transform o1;
	public Transform o2;
	public Transform o3;
	public Transform o4;
	public Transform o5;
	public Transform o6;
	public Transform o7;
	public Transform o8;
	public Transform o9;
	public Transform o10;
	
	public int c;
	public int n;
	public int ogap;
	
	public int gap;
	public static int ono;
	
	public virtual void Start () {
	
	ogap=60;
	
	}
	
	public virtual void Update ()
	{ 
		if(start.pos==0){gap=120;ono=0;c=0;}
		
    	if(start.pos == 1 && ono<3)
    	{
		
        // Example: at z 1250, n is 2; if c is 1, an o10 spawns and c becomes 2, so the next o10
        // waits until z reaches 1500.
        n = (int)(this.transform.position.z / 500);
		Debug.Log(""+n);
		
		if(n>c && pack.shield==0)
		{
			if(Random.Range(0, 2)<1)
			{Instantiate (o10, new Vector3 (1000,-6, gap), Quaternion.Euler(0,180,0));}
       		else
       		{Instantiate (o10, new Vector3 (1000,3, gap), Quaternion.Euler(0,180,0));}
       		gap=gap+ogap;c=n;ono++;
		}
		else
		{
			
		// Integer range 0 to 179 is split into nine bands of 20, giving each of o1 to o9 a
		// one-in-nine chance.
		int rand=Random.Range(0, 180);
		if(rand<20)
		{Instantiate (o1, new Vector3 (1000,-3.053792f,gap), Quaternion.Euler(90,0,0));}
		else if(rand<40)
		{Instantiate (o2, new Vector3 (1000,-7.345881f,gap), Quaternion.Euler(0,180,0));}
		else if(rand<60)
		{Instantiate (o3, new Vector3 (1000, -3.762022f, gap), Quaternion.Euler(0,90,0));}
		else if(rand<80)
		{Instantiate (o4, new Vector3 (996.5f,0.7f, gap), Quaternion.identity);}
		else if(rand<100)
		{Instantiate (o5, new Vector3 (1000,-7.345881f, gap), Quaternion.Euler(0,180,0));}
		else if(rand<120)
		{Instantiate (o6, new Vector3 (1000,-6.714428f, gap), Quaternion.Euler(0,180,0));}
		else if(rand<140)
		{Instantiate (o7, new Vector3 (1000,-6.271303f, gap), Quaternion.Euler(0,180,0));}
		else if(rand<160)
		{Instantiate (o8, new Vector3 (1000,-7.2f, gap), Quaternion.Euler(-90,0,0));}
		else if(rand<180)
		{Instantiate (o9, new Vector3 (1000,-7.2f, gap), Quaternion.Euler(0,180,0));}
		ono++;
		gap=gap+ogap;
		
		}
   		}
	}
}
