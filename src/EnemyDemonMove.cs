/*
 * Moves a spawned enemy with small random velocity kicks each frame and turns it to face its
 * motion. Balls and balloons it touches get hit messages. Contact with any enemy tag plays a voice
 * and drains life. At zero life the enemy bleeds, spawns its demon effect, plays Death and removes
 * itself.
 */
using UnityEngine; 
using System.Collections;
  
[System.Serializable]
public class EnemyDemonMove : MonoBehaviour {
  public GameObject bloodPrefab = null;
  public GameObject demonEffprefab = null;
  private Vector3 prev;
  private float life;
  private bool dead;
  private Animation anim;
  
  public void Awake(){
    // Each qualifying contact subtracts only Time.deltaTime. With a step of 0.02, for example, a
    // life of 15 needs 750 contacts.
    life = Random.Range(15f, 20f);
  }
  
  public IEnumerator Start() {
    anim = GetComponent<Animation>();
    // This is the float overload, so walk speed varies from 1 to 2.5 per enemy.
    anim["Walk"].speed = Random.Range(1, 2.5f);
    prev = transform.position;
    anim.Play("Born");
    yield return new WaitForSeconds(2);
    anim.Play("Walk");
  }
  
  public void Update() {
    Vector3 direction = transform.position;
    // The copied position is overwritten on x and z and zeroed on y, so only a random jitter of at
    // most 0.03 per axis is added straight to velocity.
    direction.z = Random.Range(-0.03f, 0.03f);
    direction.x = Random.Range(-0.03f, 0.03f);
    direction.y = 0;
    GetComponent<Rigidbody>().AddForce(direction, ForceMode.VelocityChange);
    Vector3 v = transform.position - prev;
    // Skipping near-zero movement keeps LookRotation from getting a degenerate vector.
    if (v.magnitude > 0.001f) {
      transform.rotation = Quaternion.LookRotation(v);
    }
    prev = transform.position;
    direction.z = 0;
    direction.x = 0;
  }
  
  public IEnumerator OnCollisionEnter(Collision collisionInfo) {
    if (collisionInfo.gameObject.tag == "Ball") {
      collisionInfo.gameObject.SendMessage("BallHit");
    }
    if (collisionInfo.gameObject.tag == "Balloon") {
      collisionInfo.gameObject.SendMessage("BalloonHit");
    }
    if (collisionInfo.gameObject.tag == "Enemy") {
      GameObject.FindWithTag("SoundController").SendMessage("Voice");
      life -= Time.deltaTime;
      if (life <= 0 && !dead) {
        // The dead flag stops later collisions from starting the death sequence again.
        dead = true;
        // The enemy is lifted to y 2 before the blood and effect are spawned at its position.
        Vector3 vec = transform.position;
        vec.y = 2;
        transform.position = vec;
        Instantiate(bloodPrefab, transform.position, transform.rotation);
        GameObject.FindWithTag("SoundController").SendMessage("Blood");
        anim.Play("Death");
        Instantiate(demonEffprefab, transform.position, transform.rotation);
        // Because this handler returns IEnumerator, Unity runs it as a coroutine, so the wait lets
        // Death play before destruction.
        yield return new WaitForSeconds(1);
        Destroy(gameObject);
      }
    }
    if (collisionInfo.gameObject.tag == "EnemyGod") {
      GameObject.FindWithTag("SoundController").SendMessage("VoiceGod");
      life -= Time.deltaTime;
      if (life <= 0 && !dead) {
        dead = true;
        Vector3 vec = transform.position;
        vec.y = 2;
        transform.position = vec;
        Instantiate(bloodPrefab, transform.position, transform.rotation);
        GameObject.FindWithTag("SoundController").SendMessage("Blood");
        anim.Play("Death");
        Instantiate(demonEffprefab, transform.position, transform.rotation);
        yield return new WaitForSeconds(1);
        Destroy(gameObject);
      }
    }
    if (collisionInfo.gameObject.tag == "EnemyDemon") {
      GameObject.FindWithTag("SoundController").SendMessage("VoiceDemon");
      life -= Time.deltaTime;
      if (life <= 0 && !dead) {
        dead = true;
        Vector3 vec = transform.position;
        vec.y = 2;
        transform.position = vec;
        Instantiate(bloodPrefab, transform.position, transform.rotation);
        GameObject.FindWithTag("SoundController").SendMessage("Blood");
        anim.Play("Death");
        Instantiate(demonEffprefab, transform.position, transform.rotation);
        yield return new WaitForSeconds(1);
        Destroy(gameObject);
      }
    }
  }
  
  public void Main() {
  }
}
