/*
 * When dragon_skin enters a trigger named entrance, sets UpdaterScript.incastle to true; when it
 * enters one named exit, sets it to false.
 */
using UnityEngine;

[System.Serializable]
public class castle : MonoBehaviour
{
	
	public virtual void OnTriggerEnter( Collider other  )
	{
		     if(other.name == "dragon_skin")
			 {
              if(gameObject.name == "entrance")
              {
               UpdaterScript.incastle = true;
              }
              else if(gameObject.name == "exit")
              {
               UpdaterScript.incastle = false;
              }
			 }
	
	}
	
	public virtual void Main()
	{
	}
}
