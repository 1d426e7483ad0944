/*
 * Spawns one of six asparagus prefabs at a random spot around this object whenever a countdown
 * runs out, then picks a new wait. After its 31st spawn the component disables itself.
 */
using UnityEngine; 
  
[System.Serializable]
public class AsparagusGenerator : MonoBehaviour {
  public GameObject asparagusAprefab = null;
  public GameObject asparagusBprefab = null;
  public GameObject asparagusCprefab = null;
  public GameObject asparagusDprefab = null;
  public GameObject asparagusEprefab = null;
  public GameObject asparagusFprefab = null;
  private float asparaTimer;
  private int asparaLimiter;
  
  public void Start() {
    // A starting timer of zero means the first spawn happens on the very first frame.
    asparaTimer = 0;
    asparaLimiter = 0;
    enabled = true;
  }
  
  public void Update() {
    asparaTimer -= Time.deltaTime;
    if (asparaTimer < 0) {
      // The int overload of Random.Range excludes the upper bound, so type is 1 to 6 and exactly
      // one branch below spawns.
      int type = Random.Range(1, 7);
      float x = Random.Range(-7f, 7f);
      float z = Random.Range(-9.5f, 9.5f);
      // The offset is within ±7 on x and ±9.5 on z, at this object's own height.
      Vector3 pos = transform.position + new Vector3(x, 0, z);
      if (type == 1) {
        Instantiate(asparagusAprefab, pos, transform.rotation);
      }
      if (type == 2) {
        Instantiate(asparagusBprefab, pos, transform.rotation);
      }
      if (type == 3) {
        Instantiate(asparagusCprefab, pos, transform.rotation);
      }
      if (type == 4) {
        Instantiate(asparagusDprefab, pos, transform.rotation);
      }
      if (type == 5) {
        Instantiate(asparagusEprefab, pos, transform.rotation);
      }
      if (type == 6) {
        Instantiate(asparagusFprefab, pos, transform.rotation);
      }
      asparaLimiter++;
      // The next wait is a whole number of seconds from 1 to 99.
      asparaTimer = Random.Range(1, 100);
      if (asparaLimiter > 30) {
        enabled = false;
      }
    }
  }
  
  public void Main() {
  }
}
