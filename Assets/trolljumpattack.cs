/*
 * When the hero's "dragon_skin" enters this trigger in stage 1, the outer object jumps up 2 units
 * over one second and plays its attack, then idle. After a one-second wait it comes back down 2
 * units.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class trolljumpattack : MonoBehaviour
{
    public Transform outer;

    public virtual void Start()
    {
    }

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
        switch (other.name) {
            // Only stage 1 matches. Other stages or names skip the switch and end the coroutine at
            // once.
            case "dragon_skin" when UpdaterScript.stage == 1: {
                StartCoroutine(MoveObject(outer.transform, outer.transform.position, new Vector3(outer.transform.position.x, outer.transform.position.y + 2, outer.transform.position.z), 1));
                outer.animation.Play("Attack_01");
                outer.animation.PlayQueued("Idle_02");
                yield return new WaitForSeconds(1);
                // The drop starts from outer's position after the wait. If outer started at y 0,
                // it goes up to 2 and back down to 0.
                StartCoroutine(MoveObject(outer.transform, outer.transform.position, new Vector3(outer.transform.position.x, outer.transform.position.y - 2, outer.transform.position.z), 1));
                break;
            }
        }
    }
}
