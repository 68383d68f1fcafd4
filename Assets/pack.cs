/*
 * Holds the shared shield state. Touching this with dragon_skin while shield is 0 sets it to 2 and
 * shows valayam. killplayer sets shield to 1 when it absorbs a hit, and the next Update here
 * resets it to 0 and hides valayam.
 */
using System;
using UnityEngine;

[System.Serializable]
public class pack : MonoBehaviour
{
	
	public Transform valayam;
	public Transform player;
	
	public float z;
	
	public Transform d;
	
	public static int shield;
	
	public virtual void Start () {
	
		
	
	}
	
	public virtual void OnTriggerEnter (Collider other)
    {
		if(other.gameObject.name=="dragon_skin")
		if(shield==0)
		{
		shield=2;
		valayam.active=true;
		Debug.Log("f  =  "+shield);
		}
	}
	
	public virtual void Update ()
	{
		
   		if(shield==1)
   		{
			shield=0;
			Debug.Log("f rese");
			valayam.active=false;
		}
		
	}	
}
