/*
 * Reacts to objects entering this troll's trigger. A "fire" object kills it. The hero's
 * "dragon_skin" touching it during play either ends the game or, while "breath fire" plays, kills
 * the troll and sets killed so it cannot end the game afterwards. How the game ends depends on
 * UpdaterScript.stage: the flying stage drops the player, and other stages play an attack and then
 * spawn a ground copy.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class trollcollider : MonoBehaviour
{
    public AudioClip collisionsound;

    public AudioClip monstercry;

    public AudioClip mancry;

    public Transform gameovergui;

    public GUIText thisscore;

    public GUIText thiscoin;

    public Transform gamegui;

    public Transform hero;

    public Transform player;

    public Transform ground;

    public bool killed;

    public virtual void Start()
    {
        killed = false;
    }

    /// <summary>
    /// Lerps thisTransform from startPos to endPos over about time seconds, one step per frame. It
    /// stops once i reaches 1.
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

    /// <summary>
    /// Because this returns IEnumerator, Unity runs it as a coroutine, so the game-over branch can
    /// wait before spawning the ground.
    /// </summary>
    public virtual IEnumerator OnTriggerEnter(Collider other)
    {
        Debug.Log("TRIGGER " + gameObject.name + " with " + other.gameObject.name);
        switch (other.name) {
            case var _ when
                other.name.StartsWith("fire"): {
                collider.enabled = false;
                animation.Play("Die");
                audio.PlayOneShot(collisionsound);
                break;
            }

            case var _ when
                other.gameObject.name == "dragon_skin" && PONMenu.playing: {
                // A killed troll whose collider is still on falls through both branches and does
                // nothing.
                if (!killed && !hero.animation.IsPlaying("breath fire")) {
                    audio.volume = 1;
                    audio.PlayOneShot(mancry);
                    PONMenu.playing = false;
                    gameovergui.active = true;
                    gamegui.active = false;
                    thisscore.text = "Score: " + UpdaterScript.score;
                    thiscoin.text = "Coins: " + UpdaterScript.coincount;
                    // In stage 1 the hero flies, so it falls to y 0. Otherwise it dies where it
                    // stands.
                    if (UpdaterScript.stage == 1) {
                        hero.animation.CrossFade("fly death", 0.4f);
                        StartCoroutine(MoveObject(player.transform, player.transform.position, new Vector3(player.transform.position.x, 0, player.transform.position.z), 1));
                    } else {
                        hero.animation.CrossFade("death", 0.4f);
                        animation.Play("Attack_01");
                        animation.PlayQueued("Idle_02");
                        // Waits 1.1 seconds into the attack before the impact sound and the ground
                        // copy. The copy is placed at the troll's x and z at y 0 and switched on
                        // explicitly.
                        yield return new WaitForSeconds(1.1f);
                        audio.PlayOneShot(collisionsound);
                        Transform groundInstance = (Transform) Instantiate(ground, new Vector3(transform.position.x, 0, transform.position.z), Quaternion.Euler(0, 0, 0));
                        groundInstance.active = true;
                    }
                } else if (hero.animation.IsPlaying("breath fire")) {
                    killed = true;
                    audio.volume = 1;
                    audio.PlayOneShot(monstercry);
                    audio.PlayOneShot(collisionsound);
                    animation.Play("Die");
                }
                break;
            }
        }
    }
}
