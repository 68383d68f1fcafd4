/*
 * Runs the home, play and game-over screens as a state machine kept in static fields. pos picks
 * the screen, and npos records which screen's one-time setup is due, so each setup runs once per
 * entry. accelerometer reads the same fields: it resets its speed while npos is 0 and moves the
 * player while pos is 1.
 */
using UnityEngine;

[System.Serializable]
public class start : MonoBehaviour
{
    [System.NonSerialized]
    public static int pos = 0;
    [System.NonSerialized]
    public static int coinno = 0;
    [System.NonSerialized]
    public static int npos = 0;
    public TextMesh tap;
    public TextMesh score;
    public TextMesh coin;
    public TextMesh totcoin;
    public TextMesh highscore;
    public float hs = 0;
    public Transform car;
    public Transform cam;
    [System.NonSerialized]
    public static float tilt;
    public Transform mummy;
	
	public virtual void Start()
	{
	    npos = 0;
		pos = 0;
	}
	
	public virtual void Update()
	{
	 
	 Debug.Log("pos   :"+pos+"  npos  :"+npos);
	 if(pos==0)
	 {
	  // Home setup runs once, then npos 1 readies the play setup.
	  if(npos == 0)
	  {
	       mummy.transform.animation.Play("idle");
	       car.transform.position = new Vector3(1000,-3.5f,23);
	       car.transform.rotation = Quaternion.Euler(0,0,0);
	       highscore.text = "High score : "+ PlayerPrefs.GetInt("hs",0);
           totcoin.text = "total coin : "+ PlayerPrefs.GetInt("tc",0);
           tap.text = "Tap to play";
           tap.active = true;
           highscore.active = true;
           score.active = false;
           coin.active = false;
           totcoin.active = true;
		   coinno = 0;
		   npos = 1;
	  }
	  car.transform.position = new Vector3(1000,-3.5f,23);
	  car.transform.rotation = Quaternion.Euler(0,0,0);
	 }
	 // Only a touch in its Began phase counts, so a finger still held from the game-over tap does
	 // not start a run.
	 if(Input.touchCount > 0 && pos == 0)
					{
						var touch = Input.touches[0];
                    	if(touch.phase == TouchPhase.Began)
                    	{
                    	
  				  		  // Stores the device tilt at the moment of the tap.
  				  		  tilt = Input.acceleration.y;
				           pos = 1;
                    	
                    	}
					}
	
	 // This check comes after the tap check, so the frame of the tap also runs the play setup.
	 if(pos == 1)
	 {
       if(npos ==1)
	  {
	   mummy.transform.animation.Play("fly");
	   tap.active = false;
       highscore.active = false;
       score.active = true;
       coin.active = true;
       totcoin.active = false;
	   npos = 2;
      }
       coin.text = "coin : "+ coinno;
      
	  // The score is this object's z divided by 50 and truncated: z 1234 gives 24.
	  score.text = "score : "+ (int)(transform.position.z/50);
	  hs = (int)(transform.position.z/50);
	  
	 }
	 if(pos== 2)
	 {
          // Game-over setup runs once and sets npos back to 0, which lets the home setup run after
          // the next tap.
          if(npos ==2)
          {
           highscore.active = true;
           score.active = false;
           coin.active = false;
           totcoin.active = true;
	       highscore.text = " score : "+ hs;
    	   totcoin.text = " coin : "+ coinno;
		   // The stored best is replaced only when it is lower than this run's score: a stored 30
		   // against an hs of 24 keeps 30.
		   if(!(PlayerPrefs.GetInt("hs",0) >= hs))
		   {
    	   PlayerPrefs.SetInt("hs",(int)hs);
		   }
		   accelerometer.speed = 0;
    	   PlayerPrefs.SetInt("tc",PlayerPrefs.GetInt("tc",0) + coinno);
           tap.text = "home";
           tap.active = true;
           npos = 0;
          }
	  
	     if(Input.touchCount > 0)
					{
						var touch = Input.touches[0];
                    	if(touch.phase == TouchPhase.Began)
                    	{
                    	
                    	  // The home screen appears from the next frame, since the pos 0 check
                    	  // already ran in this Update.
                    	  pos =0;
                    	
                    	}
					}
	 }
	}
	
	public virtual void Main()
	{
	}
}
