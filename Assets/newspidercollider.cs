/*
 * Handles hits on a spider enemy. An object whose name starts with "fire" disables this collider,
 * plays the death animation and knocks the spider aside. Touching dragon_skin during play ends the
 * run, unless the spider is already killed or the hero is breathing fire. It plays sounds, shows
 * the game-over GUI with the score and coins, and starts the hero's death and the spider's attack.
 * After 0.9 s it spawns a ground clone under the spider. Touching dragon_skin while the hero
 * breathes fire marks the spider killed and plays the same knock-aside.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class newspidercollider : MonoBehaviour
{
	
	public AudioClip collisionsound;
	public AudioClip monstercry;
	public AudioClip mancry;
	public Transform gameovergui;
	public GUIText thisscore;
	public GUIText thiscoin;
	public Transform gamegui;
	
	public Transform hero;
	public Transform ground;
	
	public virtual void Start () {
	
		killed=false;
	
	}
	
	
	/// <summary>
	/// Lerps thisTransform to endPos over time seconds, one step per frame; Lerp clamps the final
	/// overshoot of i onto endPos.
	/// </summary>
	public virtual IEnumerator MoveObject (Transform thisTransform, Vector3 startPos, Vector3 endPos, float time) 
	{
        var i = 0.0f;
        var rate = 1.0f / time;
        while (i < 1.0f) 
		{
            i += Time.deltaTime * rate;
            thisTransform.position = Vector3.Lerp(startPos, endPos, i);
            yield return null;
        }
    }
	
	public bool killed=false;
	/// <summary>
	/// Declared as a coroutine so the game-over branch can wait before spawning the ground.
	/// </summary>
	public virtual IEnumerator  OnTriggerEnter (Collider other)
    {
		
		Debug.Log ("TRIGGER " + gameObject.name + " with " + other.gameObject.name);
   
		if(other.name.StartsWith("fire"))
		{
		Debug.Log ("FIRE Hit");
		// Disabling the collider stops later trigger calls on this spider after a fire hit.
		this.collider.enabled=false;
		this.animation.Play("Death");
		this.audio.PlayOneShot(collisionsound);
		// Integer Random.Range(0, 2) returns 0 or 1, so each side gets half the hits; the slide is
		// 3 units sideways, 0.3 down and 20 forward on z in 0.1 s.
		if(Random.Range(0, 2)==0)
		StartCoroutine(MoveObject (this.transform, this.transform.position, new Vector3(this.transform.position.x+3, this.transform.position.y-0.3f, this.transform.position.z + 20),0.1f));
		else
		StartCoroutine(MoveObject (this.transform, this.transform.position, new Vector3(this.transform.position.x-3, this.transform.position.y-0.3f, this.transform.position.z + 20),0.1f));
		}
		else if(other.gameObject.name=="dragon_skin" && PONMenu.playing)
		if(!killed && !hero.animation.IsPlaying("breath fire"))
		{
		this.audio.volume=1;
		this.audio.PlayOneShot(collisionsound);
		this.audio.PlayOneShot(mancry);
		// Clearing playing makes the dragon_skin checks here and in obstaclecollider reject
		// further contacts.
		PONMenu.playing=false;
	    gameovergui.active = true;
	    gamegui.active = false;
	    thisscore.text = "Score: "+UpdaterScript.score;
	    thiscoin.text = "Coins: "+UpdaterScript.coincount;
    	hero.animation.CrossFade("death",1.2f);
		this.animation.Play("Attack");
		this.animation.PlayQueued("Idle");
		// The spider's attack and the hero's 1.2 s crossfade run during this wait before the
		// ground appears.
		yield return new WaitForSeconds(0.9f);
	    Transform groundInstance = (Transform)Instantiate (ground, new Vector3 (this.transform.position.x, 0, this.transform.position.z-3), Quaternion.Euler(0,0,0));
   		groundInstance.active=true;
		}
		else if(hero.animation.IsPlaying("breath fire"))
		{
		// Once killed is set, later dragon_skin contacts can no longer reach the game-over branch.
		killed=true;
		this.audio.volume=1;
		this.audio.PlayOneShot(monstercry);
		this.audio.PlayOneShot(collisionsound);
		this.animation.Play("Death");
		if(Random.Range(0, 2)==0)
		StartCoroutine(MoveObject (this.transform, this.transform.position, new Vector3(this.transform.position.x+3, this.transform.position.y-0.3f, this.transform.position.z + 20),0.1f));
		else
		StartCoroutine(MoveObject (this.transform, this.transform.position, new Vector3(this.transform.position.x-3, this.transform.position.y-0.3f, this.transform.position.z + 20),0.1f));
		
		}
	   	    	
    }
	
}
