/*
 * Destroys its own game object four seconds after it starts.
 */
using UnityEngine;

[System.Serializable]
public class cannonfirekill : MonoBehaviour
{
	
	public virtual void Start()
	{
      UnityEngine.Object.Destroy(gameObject, 4);
	}
	
	public virtual void Main()
	{
	}
}
