/*
 * When dragon_skin enters without a shield, sets start.pos to 2, zeroes accelerometer.speed, plays
 * the death animation and drops p to y -6.5, 8 units before this object on z, over half a second.
 * With a shield up, the hit is absorbed instead: shield becomes 1, and pack's next Update clears
 * it.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class killplayer : MonoBehaviour
{
	
	public GameObject b;
	public Transform p;
	
	public virtual IEnumerator jumpObject(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time) {
        var i = 0.0f;
        var rate = 1.0f / time;
        while (i < 1.0f) {
            i += Time.deltaTime * rate;
            thisTransform.position = Vector3.Lerp(startPos, endPos, i);
            yield return null;
        }
    }
	
	// Use this for initialization
	public virtual void Start ()
	{
	
	}
	
	public virtual void OnTriggerEnter (Collider other)
    {
		if(other.gameObject.name=="dragon_skin")
		if(pack.shield==0)
		{
		start.pos=2;
       	accelerometer.speed=0;
    	other.transform.animation.Play("death");
		
		StartCoroutine(jumpObject(p.transform,p.transform.position, new Vector3(p.transform.position.x,-6.5f,this.transform.position.z-8), 0.5f));
		}
		else
			pack.shield=1;

    }
	
	// Update is called once per frame
	public virtual void Update ()
	{
	}
	
}
