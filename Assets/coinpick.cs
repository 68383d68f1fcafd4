/*
 * Collects a coin when dragon_skin touches it: plays a tick, raises UpdaterScript.coincount,
 * updates the label and hides the coin, then destroys it one second later.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class coinpick : MonoBehaviour
{
    public GUIText coinscore;
    public AudioClip ticSound;
    public bool once = false;
	
	public virtual void Start()
	{
	}
	
	public virtual IEnumerator OnTriggerEnter( Collider other  )
	{
		if(other.gameObject.name == "dragon_skin" && !once)
	  {
	   // once keeps a second trigger during that second from counting the same coin twice.
	   once = true;
	   audio.volume = 0.6f;
       audio.PlayOneShot(ticSound);
       UpdaterScript.coincount++;
       coinscore.text = "Coin: "+UpdaterScript.coincount;
       gameObject.renderer.enabled = false;
    yield return new WaitForSeconds(1);
      UnityEngine.Object.Destroy(gameObject);
	  }
        
	}
	
	public virtual void Main()
	{
	}
}
