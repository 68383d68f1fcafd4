/*
 * Runs an intro as a Start coroutine: sets PONMenu.cutscene and plays the flight animations, then
 * after 5.5 seconds plays the boom and the fire breath, and after 2 more seconds hides the game
 * GUIs and switches to the front camera.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class cutscene : MonoBehaviour
{
    public Transform dragon;
    public Transform cutplayer;
    public Transform cutinner;
    public Transform menu;
    public Transform gamegui;
    public Transform gameovergui;
    public AudioClip boom;
    public Transform bluefire;
    public Transform frontcam;
    public Transform thiscam;
	
	public virtual IEnumerator Start()
	{
	 PONMenu.cutscene = true;
	 cutplayer.animation.Play("fly");
	  cutinner.animation.Play("cutfly");
	  bluefire.active = true;
	yield return new WaitForSeconds(5.5f);
	 audio.volume = 1;
	 audio.PlayOneShot(boom);
	 	dragon.animation.Play("breath fire");
	dragon.animation.PlayQueued("idle");
		yield return new WaitForSeconds(2);
		// The menu is shown only once a nonzero High_Score has been saved.
		if(PlayerPrefs.GetInt("High_Score",0) != 0)
		{
		 menu.active = true;
		}
		else
		{
		 menu.active = false;
		}
	 gamegui.active = false;
	 gameovergui.active = false;
	 frontcam.active = true;
	 thiscam.active = false;
	}
	
	public virtual void Update()
	{
	}
	
	public virtual void Main()
	{
	}
}
