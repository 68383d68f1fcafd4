/*
 * Reacts to objects entering this warrior's trigger. A "fire" object kills it and flings it away.
 * The hero's "dragon_skin" touching it during play disables the collider, then either ends the
 * game with an attack and blood, or kills the warrior if "breath fire" is playing. MoveObject
 * performs the fling and runs on its own coroutine while the trigger handler continues.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class warriorcollider : MonoBehaviour
{
    public AudioClip collisionsound;

    public AudioClip monstercry;

    public AudioClip mancry;

    public Transform gameovergui;

    public GUIText thisscore;

    public GUIText thiscoin;

    public Transform gamegui;

    public Transform hero;

    public Transform blood;

    public bool killed;

    public virtual void Start()
    {
        killed = false;
    }

    /// <summary>
    /// Lerps thisTransform toward endPos a step each frame for about time seconds. With 0.1
    /// seconds, that is only a few frames.
    /// </summary>
    public virtual IEnumerator MoveObject(
        Transform thisTransform,
        Vector3 startPos,
        Vector3 endPos,
        float time
    )
    {
        float i = 0;
        float rate = 1 / time;
        while (i < 1) {
            i += Time.deltaTime * rate;
            thisTransform.position = Vector3.Lerp(startPos, endPos, i);
            yield return null;
        }
    }

    public virtual IEnumerator OnTriggerEnter(Collider other)
    {
        Debug.Log("TRIGGER " + gameObject.name + " with " + other.gameObject.name);
        switch (other.name) {
            case var _ when
                other.name.StartsWith("fire"): {
                Debug.Log("FIRE Hit");
                collider.enabled = false;
                animation.Play("Die01");
                audio.PlayOneShot(collisionsound);
                // The integer Range excludes its maximum, so it returns 0 or 1 with equal odds.
                // The warrior flies 3 units right or left and 20 units forward along z in a tenth
                // of a second.
                if (UnityEngine.Random.Range(0, 2) == 0) {
                    StartCoroutine(MoveObject(transform, transform.position, new Vector3(transform.position.x + 3, transform.position.y, transform.position.z + 20), 0.1f));
                } else {
                    StartCoroutine(MoveObject(transform, transform.position, new Vector3(transform.position.x - 3, transform.position.y, transform.position.z + 20), 0.1f));
                }
                break;
            }

            case var _ when
                other.gameObject.name == "dragon_skin" && PONMenu.playing: {
                // The collider is turned off before either branch, so this warrior can react to
                // the hero only once. That leaves killed with no later trigger to guard.
                collider.enabled = false;
                if (!killed && !hero.animation.IsPlaying("breath fire")) {
                    audio.volume = 1;
                    audio.PlayOneShot(collisionsound);
                    audio.PlayOneShot(mancry);
                    PONMenu.playing = false;
                    gameovergui.active = true;
                    gamegui.active = false;
                    thisscore.text = "Score: " + UpdaterScript.score;
                    thiscoin.text = "Coins: " + UpdaterScript.coincount;
                    hero.animation.Play("death");
                    animation.Play("Attack");
                    animation.PlayQueued("idle");
                    // Waits 0.3 seconds into the attack, then places a switched-on blood copy at
                    // the warrior's x and z, at height 1, rotated 270 degrees about y.
                    yield return new WaitForSeconds(0.3f);
                    Transform bloodInstance = (Transform) Instantiate(blood, new Vector3(transform.position.x, 1, transform.position.z), Quaternion.Euler(0, 270, 0));
                    bloodInstance.active = true;
                } else if (hero.animation.IsPlaying("breath fire")) {
                    killed = true;
                    audio.volume = 1;
                    audio.PlayOneShot(monstercry);
                    animation.Play("Die01");
                    if (UnityEngine.Random.Range(0, 2) == 0) {
                        StartCoroutine(MoveObject(transform, transform.position, new Vector3(transform.position.x + 3, transform.position.y, transform.position.z + 20), 0.1f));
                    } else {
                        StartCoroutine(MoveObject(transform, transform.position, new Vector3(transform.position.x - 3, transform.position.y, transform.position.z + 20), 0.1f));
                    }
                }
                break;
            }
        }
    }
}
