using System;
using UnityEngine;

[Serializable]
public class UraFadeIn : MonoBehaviour
{
    //A public variable that changes the amount of z information(increse) by per fream.
    public float fadeInfadeOutZ;

    //A function that appears from the black(when I push the button), and enable.
    public virtual void urafadeIn ()
    {
        // Enabling the component lets Update start moving the object.
        this.enabled = true;
    }

    //A function that is executed for each frame.
    public virtual void Update ()
    {
        //if the position of z is -25f or more, change the z information as much as a variable.
        if (transform.position.z >= -25f)
        {
            // This is a step in units per frame and does not scale with frame time.
            float newPositionZ = transform.position.z - fadeInfadeOutZ;
            Vector3 pos = transform.position;
            pos.z = newPositionZ;
            transform.position = pos;
        }
        //if the position of z has reached -25f, newly load the level.
        if(transform.position.z <= -25f)
        {
            // Once z is at or below -25, this load is requested every frame until the scene
            // changes.
            Application.LoadLevel("uramain");
        }
    }
    
    //A function that quits fading.
    public virtual void Main ()
    {
        this.enabled = false;
    }
}
