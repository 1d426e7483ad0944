/*
 * Moves a fire enemy with random velocity kicks each frame, facing its direction of travel. It
 * forwards hit messages to balls and balloons. It loses life while touching enemy-tagged objects,
 * playing the matching voice each time. Once life is gone it spawns blood, plays Death and is
 * destroyed a second later; unlike the other enemies, it spawns no extra effect.
 */
using UnityEngine; 
using System.Collections;
  
[System.Serializable]
public class EnemyFIREMove : MonoBehaviour {
  public GameObject bloodPrefab = null;
  private Vector3 prev;
  private float life;
  private bool dead;
  private Animation anim;
  
  public void Awake(){
    // Life is drawn from 8 to 16, lower than the other enemies. At 0.02 per contact, a life of 8
    // lasts 400 contacts.
    life = Random.Range(8f, 16f);
  }
  
  public IEnumerator Start() {
    anim = GetComponent<Animation>();
    anim["Walk"].speed = Random.Range(1, 2.5f);
    prev = transform.position;
    anim.Play("Born");
    yield return new WaitForSeconds(2);
    anim.Play("Walk");
  }
  
  public void Update() {
    Vector3 direction = transform.position;
    // Only these random x and z values reach the rigidbody, because y is zeroed. Their bound of
    // 0.1 makes this enemy jitter more strongly than the 0.03 of the others.
    direction.z = Random.Range(-0.1f, 0.1f);
    direction.x = Random.Range(-0.1f, 0.1f);
    direction.y = 0;
    GetComponent<Rigidbody>().AddForce(direction, ForceMode.VelocityChange);
    Vector3 v = transform.position - prev;
    // Rotation only updates when the object actually moved more than 0.001 since the last frame.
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
      // Setting dead first means a second collision during the one-second wait cannot spawn blood
      // again.
      if (life <= 0 && !dead) {
        dead = true;
        Vector3 vec = transform.position;
        // Blood is spawned at y 2 because the position is raised before Instantiate reads it.
        vec.y = 2;
        transform.position = vec;
        Instantiate(bloodPrefab, transform.position, transform.rotation);
        GameObject.FindWithTag("SoundController").SendMessage("Blood");
        anim.Play("Death");
        // The one-second delay leaves time for the Death animation before the object goes.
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
        yield return new WaitForSeconds(1);
        Destroy(gameObject);
      }
    }
  }
  
  public void Main() {
  }
}
