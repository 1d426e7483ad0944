/*
 * Destroys its own object two seconds after it starts, through a coroutine launched in Start.
 */
using UnityEngine; 
using System.Collections;
  
[System.Serializable]
public class Blood : MonoBehaviour {
  
  public void Start() {
    StartCoroutine(BloodEFF());
  }
  
  public IEnumerator BloodEFF() {
    yield return new WaitForSeconds(2);
    Destroy(gameObject);
  }
  
  public void Main() {
  }
}
