/*
 * A hazard that ends the game when dragon_skin enters it during play: it shows final score and
 * coins, plays sounds and animations, then spawns blood.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class spikecollider : MonoBehaviour {
	public AudioClip spikesound,mansound;
	public Transform gameovergui,gamegui;
	public GUIText thisscore,thiscoin;
	public Transform hero;
	public Transform blood;
	
	public IEnumerator OnTriggerEnter(Collider other) {
		if (other.gameObject.name=="dragon_skin"&&PONMenu.playing){
		gameovergui.active=true;
		gamegui.active=false;
		thisscore.text="Score: "+UpdaterScript.score;
		thiscoin.text="Coins: "+UpdaterScript.coincount;
		audio.volume=1.0f;
		audio.PlayOneShot(spikesound);
		audio.PlayOneShot(mansound);
		animation.Play("Up Down");
		hero.animation.Play("death");
			PONMenu.playing=false;
			// The half-second wait delays the blood until after the "Up Down" and hero death
			// animations begin; playing is already false by then.
			yield return new WaitForSeconds(0.5f);
			Transform blod = Instantiate(blood, new Vector3(transform.position.x,0.7f,transform.position.z), Quaternion.Euler(0,0,0)) as Transform;
			blod.active=true;			
			Debug.Log("BLOOD");
		}
	}
	public void Main() {}
}
