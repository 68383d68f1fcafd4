/*
 * While the mummy's animation is playing "fly attack", trigger contact with a cloned CaveWorm,
 * SPIDER, Necromancer, MUMMY or Troll spawns the explosion prefab e at that object's position. It
 * then removes the explosion after two seconds, destroys the object and decrements the shared
 * obstacle.ono count. Contacts at other times or with other names only write the debug log.
 */
using System;
using UnityEngine;
using System.Collections;

[System.Serializable]
public class killer : MonoBehaviour
{
	public Transform mummy;
	public GameObject e;
	
	// Use this for initialization
	public virtual void Start () {
	
	}
	
	/// <summary>
	/// Moves thisTransform in a straight line from startPos to endPos over time seconds, one step
	/// per frame; i can pass 1 on the last frame, but Lerp clamps it, so the object stops exactly
	/// on endPos.
	/// </summary>
	public virtual IEnumerator jumpObject(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time) {
        var i = 0.0f;
        var rate = 1.0f / time;
        while (i < 1.0f) {
            i += Time.deltaTime * rate;
            thisTransform.position = Vector3.Lerp(startPos, endPos, i);
            yield return null;
        }
    }
	
	public virtual void OnTriggerEnter (Collider other)
    {
		Debug.Log (this.gameObject.name+" "+other.gameObject.name+" "+mummy.animation.name);
		
	    if(mummy.animation.IsPlaying("fly attack"))
		{
			Debug.Log("SSSSSSSSSSSS");
			if(other.gameObject.transform.name=="CaveWorm(Clone)")
			{
			GameObject explo=(GameObject)Instantiate(e,other.gameObject.transform.position , Quaternion.Euler(0,0,0));
			Destroy(explo,2f);
			Destroy(other.gameObject);
			// Lowering ono frees a slot under obstacle's limit of three live obstacles, so another
			// can spawn.
			obstacle.ono--;
			}
			else if(other.gameObject.transform.name=="SPIDER(Clone)")
		    {
			GameObject explo=(GameObject)Instantiate(e,other.gameObject.transform.position , Quaternion.Euler(0,0,0));
			Destroy(explo,2f);
			Destroy(other.gameObject);
			obstacle.ono--;
			}
			else if(other.gameObject.transform.name=="Necromancer(Clone)")
		    {
			GameObject explo=(GameObject)Instantiate(e,other.gameObject.transform.position , Quaternion.Euler(0,0,0));
			Destroy(explo,2f);
			Destroy(other.gameObject);
			obstacle.ono--;
			}
			else if(other.gameObject.transform.name=="MUMMY(Clone)")
		    {
			GameObject explo=(GameObject)Instantiate(e,other.gameObject.transform.position , Quaternion.Euler(0,0,0));
			Destroy(explo,2f);
			Destroy(other.gameObject);
			obstacle.ono--;
			}
			else if(other.gameObject.transform.name=="Troll(Clone)")
		    {
			GameObject explo=(GameObject)Instantiate(e,other.gameObject.transform.position , Quaternion.Euler(0,0,0));
			Destroy(explo,2f);
			Destroy(other.gameObject);
			obstacle.ono--;
		    }
		}
		
    }
	
	// Update is called once per frame
	public virtual void Update () {
	}
}
