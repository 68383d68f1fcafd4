/*
 * Fits the splash texture to screen height, width height*1000/1024 (768 gives 750), then loads the
 * "dragon" level after half a second.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class splash : MonoBehaviour {
	public IEnumerator Start () {
		Rect inset=gameObject.guiTexture.pixelInset;
		inset.height=Screen.height;
		gameObject.guiTexture.pixelInset=inset;
		inset=gameObject.guiTexture.pixelInset;
		inset.width=(Screen.height*1000)/1024;
		gameObject.guiTexture.pixelInset=inset;
		yield return new WaitForSeconds(0.5f);
		Application.LoadLevel("dragon");
	}
	public void Main() {}
}
