/*
 * Sizes the GUI text font to screen height/18, so 720 gives 40.
 */
using UnityEngine;
[System.Serializable]
public class scoresize : MonoBehaviour {
	public void Start() {gameObject.guiElement.guiText.fontSize=Screen.height/18;}
	public void Update() {}
	public void Main() {}
}
