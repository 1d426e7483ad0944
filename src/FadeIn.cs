using UnityEngine;
using System;

[Serializable]
public class FadeIn : MonoBehaviour
{
    /// <summary>
    /// This is a step in units per frame and does not scale with frame time. For example, a step of
    /// 0.5 from z 0 reaches -25 in 50 frames.
    /// </summary>
    public float fadeInfadeOutZ;

    //A function that appears from the black(push the button).
    public virtual void fadeIn ()
    {
        //Set the visibility of this MonoBehaiour's enabled.
        this.enabled = true;
    }

    //A function that is executed for each frame.
    public virtual void Update ()
    {
        //While the position of Z is -25 or more, change the Z information as much as the variable.
        if (transform.position.z >= -25f)
        {
            // The object moves toward negative z until it reaches -25.
            float newPositionZ = transform.position.z - fadeInfadeOutZ;
            Vector3 pos = transform.position;
            pos.z = newPositionZ;
            transform.position = pos;
        }

        //If the position of Z has reached about -25, newly loads level.
        if(transform.position.z <= -25f)
        {
            // Once z is at or below -25, this load is requested every frame until the scene
            // changes.
            Application.LoadLevel("main");
        }

    }

    //A function that quits fading.
    public virtual void Main ()
    {
        //Set the visibility of this MonoBehaiour's enabled.
        this.enabled = false;
    }
}
