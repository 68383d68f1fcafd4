/*
 * Only clones act: each sets UpdaterScript.raining for fifteen seconds, then clears it and
 * destroys itself, or dies early while PONMenu.clearing holds.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class rain : MonoBehaviour {
	public IEnumerator Start() {
		if (gameObject.name.EndsWith("(Clone)")) {
			UpdaterScript.raining = true;
			yield return new WaitForSeconds(15);
			UpdaterScript.raining = false;
			Destroy(gameObject);
		} 
	}
	public void Update(){
		if (PONMenu.clearing) {
			if (gameObject.name.EndsWith("(Clone)")) Destroy(gameObject);
		}
	}
	public void Main() {}
}
