/*
 * On BalloonHit, kicks the object's Rigidbody upward with a random impulse from 100 to 200.
 */
using UnityEngine; 
  
[System.Serializable]
public class Balloon : MonoBehaviour {
  
  public void BalloonHit() {
    float balloonfory = Random.Range(100f, 200f);
    GetComponent<Rigidbody>().AddForce(Vector3.up * balloonfory, ForceMode.Impulse);
  }
  
  public void Main() {
  }
}
