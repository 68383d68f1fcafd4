/*
 * At start, shows the saved High_Score value in guiscore, or 0 when none is stored.
 */
using UnityEngine;

[System.Serializable]
public class loadScore : MonoBehaviour
{
    public GUIText guiscore;
	
	public virtual void Start()
	{
		guiscore.text = PlayerPrefs.GetInt("High_Score",0)+string.Empty;
	}
	
	public virtual void Update()
	{
	}
	
	public virtual void Main()
	{
	}
}
