/*
 * Destroys its game object timeOut seconds after Awake (default 1), first detaching its children
 * if detachChildren is set so they stay in the scene.
 */
using System;
using UnityEngine;

[Serializable]
public class TimedObjectDestructor : MonoBehaviour
{
    public float timeOut;
    public bool detachChildren;
    public TimedObjectDestructor()
    {
        this.timeOut = 1.0f;
    }

    virtual public void Awake()
    {
        Invoke("DestroyNow", timeOut);
    }

    virtual public void DestroyNow()
    {
        if (detachChildren)
        {
            transform.DetachChildren();
        }
        DestroyObject(gameObject);


    }

    public void Main()
    {
    }
}
