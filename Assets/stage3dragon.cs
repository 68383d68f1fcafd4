/*
 * Reacts to objects entering this enemy's trigger. A "fire" object kills the enemy. The hero's
 * "dragon_skin" touching it during play either ends the game or, if the hero's "breath fire"
 * animation is playing, burns the enemy. The killed flag, reset in Start, keeps a burned enemy
 * from ending the game later, and MoveObject sinks the player or the enemy to ground height.
 */
using System;
using UnityEngine;

[Serializable]
public class stage3dragon : MonoBehaviour
{
    public AudioClip collisionsound;

    public AudioClip monstercry;

    public Transform gameovergui;

    public GUIText thisscore;

    public GUIText thiscoin;

    public Transform gamegui;

    public Transform hero;

    public Transform player;

    public bool killed;

    public virtual void Start()
    {
        killed = false;
    }

    /// <summary>
    /// Adds deltaTime / time to i each frame and lerps between the two positions, so the move lasts
    /// about time seconds. With time 1 at 60 frames per second, the move takes roughly 60 frames.
    /// Lerp clamps i to 1, so the last frame lands exactly on endPos.
    /// </summary>
    public virtual System.Collections.IEnumerator MoveObject(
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

    public virtual void OnTriggerEnter(Collider other)
    {
        Debug.Log("TRIGGER " + gameObject.name + " with " + other.gameObject.name);
        // Every case uses a discard pattern, so only the when guards decide, tried top to bottom.
        // A name that matches no guard does nothing.
        switch (other.name) {
            case var _ when
                other.name.StartsWith("fire"): {
                collider.enabled = false;
                animation.Play("fly death");
                audio.PlayOneShot(collisionsound);
                break;
            }

            case var _ when
                other.gameObject.name == "dragon_skin" && PONMenu.playing && !hero.animation.IsPlaying("breath fire"): {
                // The collider stays on after the enemy is burned, so this flag stops a later
                // touch from ending the game.
                if (!killed && !hero.animation.IsPlaying("breath fire")) {
                    audio.volume = 1;
                    audio.PlayOneShot(monstercry);
                    PONMenu.playing = false;
                    gameovergui.active = true;
                    gamegui.active = false;
                    thisscore.text = "Score: " + UpdaterScript.score;
                    thiscoin.text = "Coins: " + UpdaterScript.coincount;
                    hero.animation.CrossFade("fly death", 0.4f);
                    // Sinks the player to y 0 over one second, keeping its x and z.
                    StartCoroutine(MoveObject(player.transform, player.transform.position, new Vector3(player.transform.position.x, 0, player.transform.position.z), 1));
                }
                break;
            }

            // The hero touching this enemy during play while breathing fire burns it.
            case var _ when
                other.gameObject.name == "dragon_skin" && PONMenu.playing && hero.animation.IsPlaying("breath fire"): {
                killed = true;
                audio.volume = 1;
                audio.PlayOneShot(monstercry);
                audio.PlayOneShot(this.collisionsound);
                animation.Play("fly death");
                StartCoroutine(MoveObject(transform, transform.position, new Vector3(transform.position.x, 0, transform.position.z), 1));
                break;
            }
        }
    }
}
