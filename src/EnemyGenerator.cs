/*
 * Spawns enemies around this object each time a random countdown expires. Each wave always
 * contains one of six regular prefabs. Separate rolls may add at most one fire variant and at most
 * one blood variant at the same spot. The spawner first turns itself to a random yaw, and every
 * enemy in the wave inherits that heading.
 */
using UnityEngine; 
  
[System.Serializable]
public class EnemyGenerator : MonoBehaviour {
  public GameObject enemyAprefab = null;
  public GameObject enemyBprefab = null;
  public GameObject enemyCprefab = null;
  public GameObject enemyDprefab = null;
  public GameObject enemyEprefab = null;
  public GameObject enemyFprefab = null;
  public GameObject enemyAFIREprefab = null;
  public GameObject enemyBFIREprefab = null;
  public GameObject enemyCFIREprefab = null;
  public GameObject enemyDFIREprefab = null;
  public GameObject enemyEFIREprefab = null;
  public GameObject enemyFFIREprefab = null;
  public GameObject enemyABLOODprefab = null;
  public GameObject enemyBBLOODprefab = null;
  public GameObject enemyCBLOODprefab = null;
  public GameObject enemyDBLOODprefab = null;
  public GameObject enemyEBLOODprefab = null;
  public GameObject enemyFBLOODprefab = null;
  private float timer;
  
  public void Start() {
    // Starting at zero makes the first wave spawn on the first frame.
    timer = 0;
  }
  
  public void Update() {
    timer -= Time.deltaTime;
    if (timer < 0) {
      // The int overload excludes 7, so exactly one regular prefab is chosen.
      int type = Random.Range(1, 7);
      // fire ranges from 1 to 99, and six of those values add a fire variant, so about 6 waves in
      // 99 get one.
      int fire = Random.Range(1, 100);
      // blood ranges from 1 to 149, and six values add a blood variant, so about 6 waves in 149
      // get one.
      int blood = Random.Range(1, 150);
      float x = Random.Range(-2f, 2f);
      // A turn in degrees about the vertical axis.
      float y = Random.Range(0f, 360f);
      float z = Random.Range(-2f, 2f);
      // Spawns land within ±2 on x and z of the spawner.
      Vector3 pos = transform.position + new Vector3(x, 0, z);
      Quaternion rot = Quaternion.Euler(0, y, 0);
      // Turning the spawner itself is how the random yaw reaches the Instantiate calls, which pass
      // transform.rotation.
      transform.rotation = rot;
      if (type == 1) {
        Instantiate(enemyAprefab, pos, transform.rotation);
      }
      if (type == 2) {
        Instantiate(enemyBprefab, pos, transform.rotation);
      }
      if (type == 3) {
        Instantiate(enemyCprefab, pos, transform.rotation);
      }
      if (type == 4) {
        Instantiate(enemyDprefab, pos, transform.rotation);
      }
      if (type == 5) {
        Instantiate(enemyEprefab, pos, transform.rotation);
      }
      if (type == 6) {
        Instantiate(enemyFprefab, pos, transform.rotation);
      }
      if (fire == 4) {
        Instantiate(enemyAFIREprefab, pos, transform.rotation);
      }
      if (fire == 23) {
        Instantiate(enemyBFIREprefab, pos, transform.rotation);
      }
      if (fire == 7) {
        Instantiate(enemyCFIREprefab, pos, transform.rotation);
      }
      if (fire == 11) {
        Instantiate(enemyDFIREprefab, pos, transform.rotation);
      }
      if (fire == 27) {
        Instantiate(enemyEFIREprefab, pos, transform.rotation);
      }
      if (fire == 37) {
        Instantiate(enemyFFIREprefab, pos, transform.rotation);
      }
      if (blood == 2) {
        Instantiate(enemyABLOODprefab, pos, transform.rotation);
      }
      if (blood == 30) {
        Instantiate(enemyBBLOODprefab, pos, transform.rotation);
      }
      if (blood == 40) {
        Instantiate(enemyCBLOODprefab, pos, transform.rotation);
      }
      if (blood == 50) {
        Instantiate(enemyDBLOODprefab, pos, transform.rotation);
      }
      if (blood == 60) {
        Instantiate(enemyEBLOODprefab, pos, transform.rotation);
      }
      if (blood == 70) {
        Instantiate(enemyFBLOODprefab, pos, transform.rotation);
      }
      // The next wave waits a whole number of seconds from 1 to 99.
      timer = Random.Range(1, 100);
    }
  }
  
  public void Main() {
  }
}
