using UnityEngine;

[System.Serializable]
public class mari : MonoBehaviour
{
	
	// Use this for initialization
	public virtual void Start ()
	{
	
	}
	
	public virtual void OnTriggerEnter (Collider other)
    {
		Debug.Log(""+other.gameObject.name);
		// Only a collider named exactly "0Player" starts the "mari" animation. Others are only
		// logged.
		if(other.gameObject.name=="0Player")
		this.transform.animation.Play("mari");

    }
	
	// Update is called once per frame
	public virtual void Update ()
	{
	
	}
	
}
