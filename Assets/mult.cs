/*
 * While start.pos is 1, keeps one terrain segment queued: whenever tn drops below 1, clones
 * terrain at z tgap and adds 800, giving segments at 800, 1600, 2400 and so on.
 */
using System;
using UnityEngine;

[System.Serializable]
public class mult : MonoBehaviour
{
	
	public static int tn;
	public int tgap;
	public Transform terrain;
		
	public virtual void Start () {
	
	}
	
	public virtual void Update ()
	{ 
		if(start.pos==0){tgap=800;tn=0;}
		
    	if(tn<1 && start.pos==1) 
    	{
       	Instantiate (terrain, new Vector3 (terrain.transform.position.x,terrain.transform.position.y,tgap), Quaternion.identity);
       	tgap=tgap+800;
       	tn++;
   		}
	}
	
}
