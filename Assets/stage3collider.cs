/*
 * Ends the game when dragon_skin enters this trigger during play: it shows score and coins, plays
 * hit sounds, and attaches itself to chest after a nudge back. On stage 2 the hero also plays "fly
 * death" while MoveObject drops player to ground level over two seconds.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class stage3collider : MonoBehaviour {
	public AudioClip hitsound,sword;
	public Transform gameovergui;
	public GUIText thisscore,thiscoin;
	public Transform gamegui,hero,player,cam,chest;
	public IEnumerator MoveObject (Transform thisTransform, Vector3 startPos, Vector3 endPos, float time) {
		float i= 0.0f;
		float rate= 1.0f/time;
		while (i < 1.0f) {
			i += Time.deltaTime * rate;
			thisTransform.position = Vector3.Lerp(startPos, endPos, i);
			yield return null;
		}
	}
	public void OnTriggerEnter(Collider other) {
		if (other.gameObject.name=="dragon_skin"&&PONMenu.playing){
			Debug.Log("Fire Death");				
			gameovergui.active=true;
			gamegui.active=false;
			thisscore.text="Score: "+UpdaterScript.score;
			thiscoin.text="Coins: "+UpdaterScript.coincount;
			audio.volume=1.0f;
			audio.PlayOneShot(hitsound);
			audio.PlayOneShot(sword);
			// Moved 0.5 units back on z, then parented to chest; assigning parent keeps this world
			// position.
			Vector3 temp=transform.position;
			temp.z=transform.position.z-0.5f;
			transform.position=temp;
			transform.parent=chest;
			PONMenu.playing=false;
			if(UpdaterScript.stage==2){
				hero.animation.CrossFade("fly death",1.0f);		
				StartCoroutine(MoveObject(player.transform,player.transform.position, new Vector3(player.transform.position.x,0,player.transform.position.z), 2.0f));		
			}
		}
	}
	public void Main() {}
}
