/*
 * Handles an enemy's trigger hits: a collider named with "fire" knocks it away dying, and touching
 * dragon_skin during play either ends the game or, while the hero plays "breath fire", kills the
 * enemy. Game over clears PONMenu.playing, swaps the GUI roots and shows UpdaterScript's score and
 * coins.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class spartancolider : MonoBehaviour {
	public AudioClip collisionsound,monstercry,mancry,dagger;
	public Transform gameovergui;
	public GUIText thisscore,thiscoin;
	public Transform gamegui,hero;
	public Transform blood;
	public bool killed;
	public void Start () {
		killed=false;	
		animation.Play("run");
	}
	public IEnumerator MoveObject (Transform thisTransform, Vector3 startPos, Vector3 endPos, float time) {
		float i= 0.0f;
		// Each frame advances i by deltaTime/time, so with time 0.1 the slide ends in about a
		// tenth of a second; Lerp clamps any overshoot past 1 to endPos.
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
			// Turning the collider off first stops later triggers from reaching either branch for
			// this enemy.
			collider.enabled=false;
			animation.Play("diehard");
			audio.PlayOneShot(collisionsound);
			// A coin flip picks a sideways offset of +3 or -3 on x; both throw the body 20 units
			// along z.
			if(Random.Range(0,2)==0) StartCoroutine(MoveObject(transform,transform.position, new Vector3(transform.position.x+3,transform.position.y,transform.position.z+20), 0.1f));
			else StartCoroutine(MoveObject(transform,transform.position, new Vector3(transform.position.x-3,transform.position.y,transform.position.z+20), 0.1f));
		} else if (other.gameObject.name=="dragon_skin"&&PONMenu.playing){
			collider.enabled=false;
			 if(!killed&&!hero.animation.IsPlaying("breath fire")){
				audio.volume=1.0f;
				audio.PlayOneShot(collisionsound);
				audio.PlayOneShot(dagger);
				audio.PlayOneShot(mancry);
				PONMenu.playing=false;
				gameovergui.active=true;
				gamegui.active=false;
				thisscore.text="Score: "+UpdaterScript.score;
				thiscoin.text="Coins: "+UpdaterScript.coincount;	
				hero.animation.Play("death");
				animation.Play("attack");
				animation.PlayQueued("victory");
				animation.CrossFadeQueued("idlebattle",0.2f);
				// The short wait lets the attack start before blood spawns at height 1 under this
				// enemy.
				yield return new WaitForSeconds(0.3f);
				Transform blod = Instantiate(blood, new Vector3(transform.position.x,1,transform.position.z), Quaternion.Euler(0,270,0)) as Transform;
				blod.active=true;	
			}
			 else if(hero.animation.IsPlaying("breath fire")) {
				killed=true;
				audio.volume=1.0f;
				audio.PlayOneShot(monstercry);
				animation.Play("diehard");
				if(Random.Range(0,2)==0) StartCoroutine(MoveObject(transform,transform.position, new Vector3(transform.position.x+3,transform.position.y,transform.position.z+20), 0.1f));
				else StartCoroutine(MoveObject(transform,transform.position, new Vector3(transform.position.x-3,transform.position.y,transform.position.z+20), 0.1f));
			}
		}
	}
	public void Main() {}
}
