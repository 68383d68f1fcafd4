/*
 * When dragon_skin touches this during play, ends the run: shows the game-over GUI with
 * UpdaterScript's score and coin count, hides the game GUI, plays the hit sound and clears
 * PONMenu.playing. The hero's death depends on UpdaterScript.stage. Stage 1 crossfades to the fly
 * death and lowers the player to y 0 over one second. Stage 0 only plays death. Stage 2 plays
 * death and sinks the player 1 unit.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class obstaclecollider : MonoBehaviour
{
	
	public AudioClip hitsound;
	public Transform gameovergui;
	public GUIText thisscore;
	public GUIText thiscoin;
	public Transform gamegui;
	
	public Transform hero;
	public Transform player;
	
	public Transform cam;
	
	/// <summary>
	/// Lerps thisTransform to endPos over time seconds, one step per frame; Lerp clamps the last
	/// overshoot onto endPos.
	/// </summary>
	public virtual IEnumerator MoveObject (Transform thisTransform, Vector3 startPos, Vector3 endPos, float time) {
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
		
		if(other.gameObject.name=="dragon_skin" && PONMenu.playing)
		{
		Debug.Log ("Fire Death");
	    gameovergui.active = true;
	    gamegui.active = false;
	    thisscore.text = "Score: "+UpdaterScript.score;
	    thiscoin.text = "Coins: "+UpdaterScript.coincount;
    	this.audio.volume=1;
		this.audio.PlayOneShot(hitsound);
		// With playing false, the condition above rejects any further contact, so the game-over
		// runs once per run.
		PONMenu.playing=false;
		if(UpdaterScript.stage==1)
		{
		hero.animation.CrossFade("fly death",0.4f);
		StartCoroutine(MoveObject (player.transform, player.transform.position, new Vector3(player.transform.position.x, 0, player.transform.position.z), 1));
		}
		else if(UpdaterScript.stage==0)
		hero.animation.Play("death");
		else if(UpdaterScript.stage==2)
		{
		hero.animation.Play("death");
		StartCoroutine(MoveObject (player.transform, player.transform.position, new Vector3(player.transform.position.x, player.transform.position.y-1, player.transform.position.z), 1));
		}
		
		}
    }
}
