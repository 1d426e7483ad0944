using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[Serializable]
public class EnemyMove : MonoBehaviour
{
    //A public variable that stores a prefab of the blood you want to instantiate.
    public GameObject bloodPrefab;

    private Vector3 prev;

    //A private variable that stores the time that the enemy will live.
    private float life;

    //A private variable that stores whether the enemy has died, so that it dies only once.
    private bool dead;

    //A function that is executed when the enemy is made, and determines the time that it will live.
    public virtual void Awake() { 
		// Each enemy gets between 1 and 15 seconds of life, but it is spent only while touching
		// other creatures.
		life = UnityEngine.Random.Range(1f,15f);
	}

    //A function that is executed at the start of the game.
    public virtual IEnumerator Start ()
    {
        //Generates the time you walk randomly.
        GetComponent<Animation>()["Walk"].speed = UnityEngine.Random.Range(1f, 2.5f);

        //Make an instance of Vector3 with the current player position information.
        prev = transform.position;

        //Play a animation of borning.
        GetComponent<Animation>().Play("Born");
        // Start runs as a coroutine, so the Walk animation begins 2 seconds after the Born
        // animation starts.
        yield return new WaitForSeconds(2);

        //Play a animation of walking.
        GetComponent<Animation>().Play("Walk");
    }

    //A function that is executed for each frame.
    public virtual void Update()
    {
        //Make an instance of Vector3 with the current player position information.
        Vector3 pos = transform.position;

        //Changes the position of X and Z information in a random.
        pos.z = UnityEngine.Random.Range(-0.03f,0.03f);
        // The vector is reused as a random nudge of at most 0.03 units per axis each frame, and it
        // ignores mass.
        pos.x = UnityEngine.Random.Range(-0.03f,0.03f);
        // The vertical part is zeroed so the nudge never lifts the body or pushes it down.
        pos.y = 0;

        //Add pos to the amount of force applied from the Script editor.
        GetComponent<Rigidbody>().AddForce(pos,ForceMode.VelocityChange);

        //Make an instance of Vector3 with the movement since the previous frame.
        Vector3 direction = transform.position - prev;

        //Changes the direction of the current player position.
        if (direction.magnitude > 0.001f)
            transform.rotation = Quaternion.LookRotation(direction);

        //Make an instance of Vector3 with the current player position information.
        prev = transform.position;

        //Resets the randomly changed information.
        pos.z = 0;
        pos.x = 0;
    }

    /// <summary>
    /// This runs as a coroutine so the death branch can wait for the Death animation before
    /// destroying the object.
    /// </summary>
    public virtual IEnumerator OnCollisionEnter (Collision collisionInfo)
    {
        //If you get hit by the ball ,call the ball's method.
        if (collisionInfo.gameObject.tag == "Ball")
        {
            collisionInfo.gameObject.SendMessage("BallHit");
        }

        //If you get hit by the balloon ,call the balloon's method.
        if (collisionInfo.gameObject.tag == "Balloon")
        {
            collisionInfo.gameObject.SendMessage("BalloonHit");
        }

        //If you get hit by "character", Transmit to the Sound Controller, the enemy is death and subtract the time of life from the journey time each.
        if (collisionInfo.gameObject.tag == "Enemy")
        {
            //Call a corresponding sound method.
            GameObject.FindWithTag("SoundController").SendMessage("Voice");

            //Reduce the time of journey.
            life -= Time.deltaTime;

			//If the time you are alive runs out, delete it and generate blood.
            if (life <= 0 && !dead) {
                dead = true;
                // The body is lifted to a height of 2 before the blood is spawned, so the blood
                // appears at that height.
                Vector3 pos = transform.position;
                pos.y = 2f;
                transform.position = pos;
                // The blood uses the enemy's position and rotation after the lift.
                Instantiate(bloodPrefab, this.transform.position, this.transform.rotation);
                GameObject.FindWithTag("SoundController").SendMessage("Blood");
                GetComponent<Animation>().Play("Death");
                // The 1-second wait lets the Death animation play before the object is removed.
                yield return new WaitForSeconds(1);
                Destroy(gameObject);
            }
        }

        //If you get hit by "Enemygod", Transmit to the Sound Controller, the enemy is death and subtract the time of life from the journey time each.
        if (collisionInfo.gameObject.tag == "EnemyGod")
        {
            //Call a corresponding sound method.
            GameObject.FindWithTag("SoundController").SendMessage("VoiceGod");

            //Reduce the time of journey.
            life -= Time.deltaTime;

            //If the time you are alive runs out, delete it and generate blood.
            if (life <= 0 && !dead) {
                dead = true;
                // This is the same death sequence as for an Enemy hit, but it follows the god
                // voice.
                Vector3 pos = transform.position;
                pos.y = 2f;
                transform.position = pos;
                Instantiate(bloodPrefab, this.transform.position, this.transform.rotation);
                GameObject.FindWithTag("SoundController").SendMessage("Blood");
                GetComponent<Animation>().Play("Death");
                yield return new WaitForSeconds(1);
                Destroy(gameObject);
            }
        }

        //If you get hit by "EnemyDemon", Transmit to the Sound Controller, the enemy is death and subtract the time of life from the journey time each.
        if (collisionInfo.gameObject.tag == "EnemyDemon")
        {
            //Call a corresponding sound method.
            GameObject.FindWithTag("SoundController").SendMessage("VoiceDemon");

            //Reduce the time of journey.
            life -= Time.deltaTime;

            //If the time you are alive runs out, delete it and generate blood.
            if (life <= 0 && !dead) {
                dead = true;
                // This is the same death sequence, but it follows the demon voice.
                Vector3 pos = transform.position;
                pos.y = 2f;
                transform.position = pos;
                Instantiate(bloodPrefab, this.transform.position, this.transform.rotation);
                GameObject.FindWithTag("SoundController").SendMessage("Blood");
                GetComponent<Animation>().Play("Death");
                yield return new WaitForSeconds(1);
                Destroy(gameObject);
            }
        }

    }

    public virtual void Main ()
    {
    }
}
