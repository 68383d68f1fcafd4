using System;
using UnityEngine;

[Serializable]
public class touchlistener : MonoBehaviour
{
    private Ray ray;

    public RaycastHit hit;

    public Camera cam;

    public Camera frontcam;

    public AudioClip sound;

    public virtual void Update()
    {
        // The home button is read only while no run, home screen or cutscene is active.
        if (!PONMenu.playing && !PONMenu.home && !PONMenu.cutscene) {
            // Only single-finger touches count. Two or more fingers are ignored.
            if (Input.touchCount == 1) {
                // Convert touch position to 3d world
                ray = cam.ScreenPointToRay(Input.GetTouch(0).position);
                // Shoot raycast to check if we hit anything in the world.
                if (Physics.Raycast(ray, out hit)) {
                    if (hit.transform.name == "home") {
                        // Acts when the finger lifts, so a held touch fires only once.
                        if (Input.GetTouch(0).phase == TouchPhase.Ended) {
                            audio.PlayOneShot(sound);
                            // This only raises the flag. Going home is left to whatever reads
                            // PONMenu.backhomeswitch.
                            PONMenu.backhomeswitch = true;
                        }
                    }
                }
            }
        } else if (PONMenu.home && Input.touchCount == 1) {
            // Convert touch position to 3d world
            ray = frontcam.ScreenPointToRay(Input.GetTouch(0).position);
            // Shoot raycast to check if we hit anything in the world.
            if (Physics.Raycast(ray, out hit)) {
                Debug.Log("hit name " + hit.transform.name);
                switch (hit.transform.name) {
                    case "rate": {
                        // Acts on the first frame of the touch, unlike the home button, which acts
                        // on release.
                        if (Input.GetTouch(0).phase == TouchPhase.Began) {
                            audio.PlayOneShot(sound);
                            Application.OpenURL("market://details?id=com.example.runner");
                        }
                        break;
                    }
                }
            }
        }
    }
}
