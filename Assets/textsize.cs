/*
 * Sets the font size to a tenth of screen height, so 1080 pixels gives 108.
 */
using System;
using UnityEngine;

[Serializable]
public class textsize : MonoBehaviour
{
    public virtual void Start()
    {
        gameObject.guiElement.guiText.fontSize = Screen.height / 10;
    }

    public virtual void Update()
    {
    }
}
