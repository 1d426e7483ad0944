/*
 * Moves a god enemy with small random velocity kicks each frame and turns it toward its motion. It
 * relays hits to balls and balloons. It drains life on contact with enemy tags, playing the
 * matching voice each time. At zero life it spawns blood and its god effect, plays Death and
 * destroys itself a second later.
 */
using UnityEngine; 
using System.Collections;
  
[System.Serializable]
public class EnemyGodMove : MonoBehaviour {
  public GameObject bloodPrefab = null;
  public GameObject godEffprefab = null;
  private Vector3 prev;
  private float life;
  private bool dead;
  private Animation anim;
  
  public void Awake(){
    // Life is a random 15 to 20, drained by Time.deltaTime per contact. For example, a life of 20
    // at 0.02 per contact lasts 1000 contacts.
    life = Random.Range(15f, 20f);
  }
  
  public IEnumerator Start() {
    anim = GetComponent<Animation>();
    anim["Walk"].speed = Random.Range(1, 2.5f);
    prev = transform.position;
    anim.Play("Born");
    // Born runs for three seconds here before Walk starts, one second longer than the demon and
    // fire enemies.
    yield return new WaitForSeconds(3);
    anim.Play("Walk");
  }
  
  public void Update() {
    Vector3 direction = transform.position;
    // The position copied above is discarded: x and z become random values within ±0.03 and y is
    // zero. That jitter is added directly to velocity, ignoring mass.
    direction.z = Random.Range(-0.03f, 0.03f);
    direction.x = Random.Range(-0.03f, 0.03f);
    direction.y = 0;
    GetComponent<Rigidbody>().AddForce(direction, ForceMode.VelocityChange);
    Vector3 v = transform.position - prev;
    // The movement threshold avoids LookRotation on an almost zero vector.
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
        // The dead flag ensures blood, sound and effect are produced only once, even if contacts
        // continue during the wait.
        dead = true;
        Vector3 vec = transform.position;
        // The body is raised to y 2 so the blood and god effect appear at that height.
        vec.y = 2;
        transform.position = vec;
        Instantiate(bloodPrefab, transform.position, transform.rotation);
        GameObject.FindWithTag("SoundController").SendMessage("Blood");
        anim.Play("Death");
        Instantiate(godEffprefab, transform.position, transform.rotation);
        // Since Unity runs this IEnumerator handler as a coroutine, the one-second wait lets Death
        // play before the object is destroyed.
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
        Instantiate(godEffprefab, transform.position, transform.rotation);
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
        Instantiate(godEffprefab, transform.position, transform.rotation);
        yield return new WaitForSeconds(1);
        Destroy(gameObject);
      }
    }
  }
  
  public void Main() {
  }
}
