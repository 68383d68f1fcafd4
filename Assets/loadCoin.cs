/*
 * At start, shows the saved Total_Coin value in totalcoin, or 0 when none is stored.
 */
using UnityEngine;

[System.Serializable]
public class loadCoin : MonoBehaviour
{
    public GUIText totalcoin;
	
	public virtual void Start()
	{
		totalcoin.text = PlayerPrefs.GetInt("Total_Coin",0)+string.Empty;
	}
	
	public virtual void Update()
	{
	}
	
	public virtual void Main()
	{
	}
}
