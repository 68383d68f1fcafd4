/*
 * Handles an enemy's trigger hits: a "fire"-prefixed collider knocks it away dying, and touching
 * dragon_skin while playing either ends the game or, if the hero is mid "breath fire", kills the
 * enemy. On game over only stage 0 plays an attack and spawns the ground prefab; other stages just
 * jump.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class spidercollider : MonoBehaviour {
	public AudioClip collisionsound,monstercry,mancry;
	public Transform gameovergui;
	public GUIText thisscore,thiscoin;
	public Transform gamegui,hero,ground;
	public bool killed;
	public void Start () {killed=false;}
	public IEnumerator MoveObject (Transform thisTransform, Vector3 startPos, Vector3 endPos, float time) {
		float i= 0.0f;
		// rate makes i reach 1 after roughly time seconds of frames; with 0.1 that is a few
		// frames, and Lerp clamps any overshoot.
		float rate= 1.0f/time;
		while (i < 1.0f) {
			i += Time.deltaTime * rate;
			thisTransform.position = Vector3.Lerp(startPos, endPos, i);
			yield return null;
		}
	}
	public IEnumerator OnTriggerEnter(Collider other) {
			Debug.Log("TRIGGER "+gameObject.name+" with "+other.gameObject.name);	
		if (other.name.StartsWith("fire")){
			Debug.Log("FIRE Hit");
			// The collider goes off before anything else, so the dying body triggers nothing
			// further.
			collider.enabled=false;
			animation.Play("death1");
			if(Random.Range(0,2)==0) StartCoroutine(MoveObject(transform,transform.position, new Vector3(transform.position.x+3,transform.position.y,transform.position.z+20), 0.1f));
			else StartCoroutine(MoveObject(transform,transform.position, new Vector3(transform.position.x-3,transform.position.y,transform.position.z+20), 0.1f));
			audio.PlayOneShot(collisionsound);
		} else if (other.gameObject.name=="dragon_skin"&&PONMenu.playing){
			collider.enabled=false;
			 // Game over needs both that fire breath has not already killed this enemy and that
			 // the hero is not breathing fire now.
			 if(!killed&&!hero.animation.IsPlaying("breath fire")){
				audio.volume=1.0f;
				audio.PlayOneShot(collisionsound);
				audio.PlayOneShot(mancry);
				PONMenu.playing=false;
				gameovergui.active=true;
				gamegui.active=false;
				thisscore.text="Score: "+UpdaterScript.score;
				thiscoin.text="Coins: "+UpdaterScript.coincount;
				hero.animation.CrossFade("death",1.3f);
				if(UpdaterScript.stage==0){
					animation.Play("attack1");	
					animation.PlayQueued("jump");
					yield return new WaitForSeconds(0.4f);
					// After 0.4 s the ground copy appears at y 0, two units behind this enemy on
					// z, with no rotation.
					Transform gro = Instantiate(ground, new Vector3(transform.position.x,0,transform.position.z-2), Quaternion.Euler(0,0,0)) as Transform;
					gro.active=true;		
				} else {
					animation.Play("jump");	
					animation.PlayQueued("jump");
				}
				
			}
			 else if(hero.animation.IsPlaying("breath fire")) {
				killed=true;
				audio.volume=1.0f;
				audio.PlayOneShot(monstercry);
				audio.PlayOneShot(collisionsound);
				animation.Play("death1");
				if(Random.Range(0,2)==0) StartCoroutine(MoveObject(transform,transform.position, new Vector3(transform.position.x+3,transform.position.y,transform.position.z+20), 0.1f));
				else StartCoroutine(MoveObject(transform,transform.position, new Vector3(transform.position.x-3,transform.position.y,transform.position.z+20), 0.1f));			
			}
		}
	}
	public void Main() {}
}
