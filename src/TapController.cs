using System;
using UnityEngine;

[Serializable]
public class TapController : MonoBehaviour
{
    public GameObject godprefab;
    public GameObject godEffprefab;
    public GameObject demonprefab;
    public GameObject demonEffprefab;
    public GameObject mameprefab;

    public AudioClip voicebaa;

    private int tapCount;
    private int mameCount;
    
    //Initialize the number of times that have been pressed.
    public virtual void Start ()
    {
        tapCount = 0;
        mameCount = 0;
    }
    
    //A function that is per frame.
    public virtual void Update ()
    {
        //When pressing the button, Add these.
        if (Input.GetButtonDown("Fire1")){
            // Both counters are checked with equality and reset when they match, so a summon
            // happens every 100 taps and a bean every 1000.
            tapCount += 1;
            mameCount += 1;
            GetComponent<AudioSource>().PlayOneShot(voicebaa);
        }

        //Then number of pressing the button is over 100, instatiate the Enemygod or Enemydemon from based abvove. 
        if(tapCount == 100){
            // The integer Range excludes its upper bound, so the result is 1 for god or 2 for
            // demon.
            int random = UnityEngine.Random.Range(1, 3);
            // The rotation range runs from 0 to 0, so it is always 0.
            float randomPositionX = UnityEngine.Random.Range(-5f,5f),randomRotationY = UnityEngine.Random.Range(0f,0f),randomPositionZ = UnityEngine.Random.Range(-5f,5f);
            // The figure is placed within 5 units of this object on x and z, at this object's
            // height.
            Vector3 pos = transform.position + new Vector3(randomPositionX, 0, randomPositionZ);
            Quaternion rot = transform.rotation;
            // This writes the raw y component of the quaternion, not an angle in degrees.
            rot.y = randomRotationY;
            transform.rotation = rot;
            if(random == 1){
                Instantiate (godprefab, pos, transform.rotation);
                // Each figure and its effect share the same position and rotation.
                Instantiate (godEffprefab, pos, transform.rotation);
                GameObject.FindWithTag("SoundController").SendMessage("VoiceGodEff");
            }
            if(random == 2){
                Instantiate (demonEffprefab, pos, transform.rotation);
                Instantiate (demonprefab, pos, transform.rotation);
                GameObject.FindWithTag("SoundController").SendMessage("VoiceDemonEff");
            }

            //Reset the number of pushed.
            tapCount = 0;
        }

        //Instantiate the beans based from above when pressing the button over 1000 times.
        if(mameCount == 1000){
            // The 0 to 360 value is the bean's turn in degrees about the vertical axis.
            float randomPositionX = UnityEngine.Random.Range(-5f,5f),randomRotationY = UnityEngine.Random.Range(0f,360f),randomPositionZ = UnityEngine.Random.Range(-5f,5f);
            Vector3 pos = transform.position;
            // This moves the controller object itself to the random x and z, and the bean spawns
            // there.
            pos.x = randomPositionX;
            transform.position = pos;
            pos.z = randomPositionZ;
            transform.position = pos;
            Quaternion rot = Quaternion.Euler(0, randomRotationY, 0);
            transform.rotation = rot;
            Instantiate(mameprefab, this.transform.position, this.transform.rotation);
            mameCount = 0;
        }
    }

    public virtual void Main ()
    {
    }
}
