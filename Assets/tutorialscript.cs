/*
 * Hides a tutorial GUI texture once its "tutorial" animation stops playing; if that texture's
 * object is named "t1" and PONMenu.playing is set, it activates t2 and starts t2's own "tutorial"
 * animation.
 */
using UnityEngine;

[System.Serializable]
public class tutorialscript : MonoBehaviour {
    public GUITexture me;
    public GUITexture t2;

    public void Start () {}

    public void Update () {
        if (!me.gameObject.transform.animation.IsPlaying("tutorial")) {
            me.gameObject.active = false;
            Debug.Log("name=" + me.gameObject.transform.name);
            if (me.gameObject.transform.name == "t1" && PONMenu.playing) {
                t2.active = true;
                t2.animation.Play("tutorial");
                Debug.Log("enabling t2");
            }
        }
    }

    public void Main () {}
}
