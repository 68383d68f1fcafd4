/*
 * Runs a runner game's home-to-play cycle from one MonoBehaviour. Start shows the home screen and
 * reads the saved high score and coin total from PlayerPrefs. Update then acts on shared static
 * flags each frame. A single ended touch on the home screen starts a run, switching cameras, GUI
 * panels and the dragon's animation. While first and playing are both set, the object moves
 * forward. Setting backhomeswitch returns to home, saves the run's results and calls Launch on the
 * Android activity.
 */
using System;
using UnityEngine;
using System.Collections;

/// <summary>
/// Serializable pair of 2D points, editable in the Inspector; both default to the origin.
/// </summary>
[Serializable]
public class Boundary 
{
	public Vector2 min = Vector2.zero;
	public Vector2 max = Vector2.zero;
}


[Serializable]
public class PONMenu : MonoBehaviour
{
	public Camera camfront;
	public Camera camback;
	/// <summary>
	/// Static, so these flags are shared across instances and readable by other scripts; Start
	/// resets several of them.
	/// </summary>
	public static bool first;
	public static bool playing;
	public static bool previousplaying;
	public static bool clearing;
	public static bool home;
	public static bool backhomeswitch;
	public GUITexture t1;
	public GUITexture t2;
	
	Transform thisTransform;
	
	public GameObject dragon;
	public GUIText highscore;
	public GUIText totalcoin;
	public GUIText highscore1;
	public GUIText totalcoin1;
	public GUIText gamescore;
	public GUIText gamecoin;
	public GUIText goscore;
	public GUIText gocoin;
	public bool temp;
	
	public static float speed;
	public static float speedbackup;
	public static float obstaclespeed;
	public static float obstaclespeedbackup;
	
	public Transform menu;
	public Transform gamegui;
	public Transform gameovergui;
	
	public static int carspeed;
	
	public Transform startcam;
	public Transform run;
	public Material mat1;
	public Material mat2;
	public GameObject copy;
	
	public static bool cutscene;
	public Transform gamedragon;
	public Transform cutplayer;
	
	public Transform GOButtons;
	
	/// <summary>
	/// Coroutine: i grows by deltaTime/time each frame, so with time 2 at 60 fps it adds about
	/// 0.0083 per frame and ends near 2 seconds. The last step can push i past 1, but Vector3.Lerp
	/// clamps, so the object finishes on endPos.
	/// </summary>
	public IEnumerator MoveObject (Transform thisTransform, Vector3 startPos, Vector3 endPos, float time)
	{
		var i= 0.0f;
		var rate= 1.0f/time;
		while (i < 1.0f) {
			i += Time.deltaTime * rate;
			thisTransform.position = Vector3.Lerp(startPos, endPos, i);
		yield return null;
		}
	}
	
	public void RorateObject (Transform thisTransform, Vector3 startPos, Vector3 endPos, float time) 
	{
		var i= 0.0f;
		var rate= 1.0f/time;
		while (i < 1.0f) 
		{
			i += Time.deltaTime * rate;
			
		}
		
	}
	
	/// <summary>
	/// Must run through StartCoroutine; after 1.4 seconds it sets playing and plays the front
	/// camera's "cam" clip.
	/// </summary>
	public IEnumerator startup()
	{
		yield return new WaitForSeconds(1.4f);
		playing = true;
   		camfront.animation.Play ("cam");
	}	
	
	
	public void Start () 
	{
		temp = true;
		carspeed = 10;
		// Kept so Update can move this object back to the origin on a run start or a return home.
		copy = gameObject;
		dragon.animation.Play ("idle");
		if(!cutscene)
		{
			menu.active = true;
			gamegui.active = false;
			gameovergui.active = false;
		}
		else
		{
			menu.active = false;
			gamegui.active = false;
			gameovergui.active = false;
		}
		obstaclespeed = 15;
		playing = false;
		previousplaying = false;
		first = false;
		camfront.active = false;
		camback.active = false;
		home = true;
		
		// Speed given to each new run; speed itself stays unchanged until a touch starts a run.
		speedbackup = 15;
		gamescore.text = "Score: 0";
		gamecoin.text = "Coin: 0";
		
		// PlayerPrefs returns 0 when nothing has been saved yet.
		highscore.text = "" + PlayerPrefs.GetInt("High_Score", 0) + "";
		totalcoin.text = "Coins :"+ PlayerPrefs.GetInt("Total_Coin",0) + "";
	}
	
	
	public void Update ()
	{
		// Cleared at the top of every frame, so clearing is true only on a frame where a reset or
		// run start happened.
		clearing = false;
		
		if (backhomeswitch)
		{
			clearing = true;
			playing = false;
			UpdaterScript.stageonce = false;
			UpdaterScript.raining = false;
			UpdaterScript.cargap = UpdaterScript.cargapbackup;
			UpdaterScript.castle = false;
			UpdaterScript.incastle = false;
			backhomeswitch = false;
			copy.transform.position = new  Vector3 (0, 0, 0);
			dragon.transform.position = new Vector3 (0, 0, 0);
			speed = 0;
			camfront.active = true;
			camback.active = false;
			dragon.animation.Play ("idle");
			first = false;
			home = true;
			menu.active = true;
			gamegui.active = false;
			gameovergui.active = false;
			GOButtons.active = false;
			gamescore.text = "Score: 0";
			gamecoin.text = "Coin: 0";
			PlayerPrefs.SetInt("This_Score",UpdaterScript.score);
			PlayerPrefs.SetInt("This_Coin_Score",UpdaterScript.coincount);
			// The coin total adds this run's coins to the saved total, while the high score is
			// only replaced by a larger score.
			PlayerPrefs.SetInt("Total_Coin", PlayerPrefs.GetInt("Total_Coin", 0) + UpdaterScript.coincount);
			if(UpdaterScript.score > PlayerPrefs.GetInt("High_Score",0))
			{
				PlayerPrefs.SetInt("High_Score",UpdaterScript.score);
			}
			highscore.text = "" + PlayerPrefs.GetInt("High_Score", 0) + "";
			totalcoin.text = "Coins :"+ PlayerPrefs.GetInt("Total_Coin",0) + "";
			
			// Calls the Java method Launch on the current Unity activity; disposing both objects
			// releases their Java references.
			AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");

			AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");

			jo.Call("Launch");
			jo.Dispose();
			jc.Dispose();

		}
		if (Input.touchCount == 1)
		{
			// Needs exactly one touch ending this frame on the home screen; first stays set during
			// a run, so further taps don't restart it.
			if (Input.GetTouch(0).phase == TouchPhase.Ended && home && !first)
			{
				if(cutscene)
				{
					cutscene = false;
					cutplayer.active = false;
					gamedragon.active = true;
				}
				
				UpdaterScript.stage = 0;
				camfront.active = false;
				camback.active = true;
				t1.active = true;
				t2.active = false;
				temp = false;
				menu.active = false;
				gamegui.active = true;
				gameovergui.active = false;
				GOButtons.active = false;
				dragon.transform.animation.Stop();
				dragon.transform.animation.Play ("run");
				playing = true;
				copy.transform.position = new  Vector3 (0, 0, 0);
				speed = speedbackup;
				UpdaterScript.score = 0;
				UpdaterScript.coincount = 0;
				goscore.text = 0 + "";
				gocoin.text = 0 + "";
				first = true;
				home = false;
				clearing = true;
			}
		}	

		if (first && playing)
		{
			// Scaled by deltaTime, so speed is in units per second along the local forward axis.
			transform.Translate(Vector3.forward * Time.deltaTime * speed);

			}
		// Fires once when playing turns false away from home; a return home sets home first, so it
		// shows no game-over buttons.
		if (!playing && previousplaying && !home)
		{
			Debug.Log("game over");
			GOButtons.active = true;
		}
		previousplaying = playing;
	}
}
