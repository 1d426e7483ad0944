using System;
using UnityEngine;

/// <summary>
/// The object rises every frame and removes itself once it reaches a height of 20.
/// </summary>
[Serializable]
public class FadeOut : MonoBehaviour
{
    //A public variable that sets the amount to be faded in or faded out its y-coordinate seam.
    public float fadeInfadeOutY;

    //Executing per frame.
    public virtual void Update ()
    {
        //If the Y coordinate is less than about 20units, gradually increse Y coordinate with the amount of the public variable that you saw earlier.
        if (transform.position.y <= 20f)
        {
            // This is a step in units per frame and does not scale with frame time.
            float newPositionY = transform.position.y + fadeInfadeOutY;
            Vector3 pos = transform.position;
            pos.y = newPositionY;
            transform.position = pos;
        }
        //If the Y coordinate is over about 20units, destory this gameObject.
        if (transform.position.y >= 20f)
        {
            // Destroying the object ends the rise, so y stays near 20 plus at most one step.
            Destroy (gameObject);
        }
    }

    public virtual void Main ()
    {
    }

}
