using System;
using UnityEngine;

[Serializable]
public class TitleTapController : MonoBehaviour
{
    public AudioClip tapSE;
    public AudioClip uratapSE;

    //Executing when pressing the button.
    public virtual void Update ()
    {
        //transmit and cause the voice of selection on screen.
        if (Input.GetButtonDown("Fire1")){
            GetComponent<AudioSource>().PlayOneShot(tapSE);
            // The object tagged Fade receives fadeIn, which starts the transition to the normal
            // stage.
            GameObject.FindWithTag("Fade").SendMessage("fadeIn");
        }

        //The same as above
        if (Input.GetButtonDown("Fire2")){
            GetComponent<AudioSource>().PlayOneShot(uratapSE);
            // The Fade object receives urafadeIn, which starts the transition to the alternate
            // stage.
            GameObject.FindWithTag("Fade").SendMessage("urafadeIn");
        }
    }



    public virtual void Main ()
    {
    }

}
