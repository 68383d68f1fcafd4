/*
 * On Escape, quits the app when PONMenu.home is set; otherwise plays the tabla clip and sets
 * PONMenu.backhomeswitch.
 */
using UnityEngine;

[System.Serializable]
public class backButton : MonoBehaviour
{
	public string playerName = "currentActivity";
    public AudioClip tabla;
	
	public virtual void Update()
	{
        if(Input.GetKeyDown(KeyCode.Escape))
		{
		    if(PONMenu.home)
            {
			   Application.Quit();
            }
			else
			{
			 audio.PlayOneShot(tabla);
			 PONMenu.backhomeswitch = true;
			}
		}
	}
	
	public virtual void Main()
	{
	}
}
