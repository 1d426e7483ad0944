/*
 * When sent BallHit, launches the rigidbody upward with a random impulse from 100 to 200.
 */
using UnityEngine; 
  
[System.Serializable]
public class Ball : MonoBehaviour {
  
  public void BallHit() {
    float ballfory = Random.Range(100f, 200f);
    GetComponent<Rigidbody>().AddForce(Vector3.up * ballfory, ForceMode.Impulse);
  }
  
  public void Main() {
  }
}
