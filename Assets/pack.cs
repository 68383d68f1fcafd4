using System;
using UnityEngine;

[System.Serializable]
public class pack : MonoBehaviour
{
	
	public Transform valayam;
	public Transform player;
	
	public float z;
	
	public Transform d;
	
	public static int f;
	
	public virtual void Start () {
	
		
	
	}
	
	public virtual void OnTriggerEnter (Collider other)
    {
		if(other.gameObject.name=="dragon_skin")
		if(f==0)
		{
		f=2;
		valayam.active=true;
		Debug.Log("f  =  "+f);
		}
	}
	
	public virtual void Update ()
	{
		
   		if(f==1)
   		{
			f=0;
			Debug.Log("f rese");
			valayam.active=false;
		}
		
	}	
}
