/*
 * Plays one sound on this object's AudioSource each time another script calls a method here by
 * name through SendMessage, as the enemy collision and tap-spawn code do. PlayOneShot lets clips
 * overlap rather than cut each other off. Voice picks one of five enemy clips at random.
 */
using System;
using UnityEngine;

[Serializable]
//Store voice data of enemy and termite.
public class SoundController : MonoBehaviour
{
    //Enemy's voice data.
    public AudioClip voiceAtype;
    public AudioClip voiceBtype;
    public AudioClip voiceCtype;
    public AudioClip voiceDtype;
    public AudioClip voiceEtype;

    public AudioClip voiceGodtype;

    public AudioClip voiceGodEfftype;

    public AudioClip voiceDemontype;

    public AudioClip voiceDemonEfftype;
    //Blood voice data.
    public AudioClip bloodSE;

    //Play the voice data of enemy.
    public virtual void Voice ()
    {
        // The integer Range excludes its upper bound, so random is 1 to 5 and exactly one branch
        // plays; for example, 5 plays voiceEtype.
        int random = UnityEngine.Random.Range(1, 6);
        if(random == 1){
            GetComponent<AudioSource>().PlayOneShot(voiceAtype);
        }
        if(random == 2){
            GetComponent<AudioSource>().PlayOneShot(voiceBtype);
        }
        if(random == 3){
            GetComponent<AudioSource>().PlayOneShot(voiceCtype);
        }
        if(random == 4){
            GetComponent<AudioSource>().PlayOneShot(voiceDtype);
        }
        if(random == 5){
            GetComponent<AudioSource>().PlayOneShot(voiceEtype);
        }
    }

    public virtual void VoiceGod ()
    {
        GetComponent<AudioSource>().PlayOneShot(voiceGodtype);
    }

    /// <summary>
    /// Played when a god is spawned, while VoiceGod plays when an enemy collides with one.
    /// </summary>
    public virtual void VoiceGodEff ()
    {
        GetComponent<AudioSource>().PlayOneShot(voiceGodEfftype);
    }

    public virtual void VoiceDemon ()
    {
        GetComponent<AudioSource>().PlayOneShot(voiceDemontype);
    }

    public virtual void VoiceDemonEff ()
    {
        GetComponent<AudioSource>().PlayOneShot(voiceDemonEfftype);
    }

    //Play the voice data of blood.
    public virtual void Blood ()
    {
        GetComponent<AudioSource>().PlayOneShot(bloodSE);
    }

    public virtual void Main ()
    {

    }
}
