/*
 * Waits four seconds after the scene starts, then loads the title scene.
 */
using UnityEngine; 
using System.Collections;
  
[System.Serializable]
public class CiController : MonoBehaviour {
  
  public IEnumerator Start() {
    yield return new WaitForSeconds(4);
    Application.LoadLevel("title");
  }
  
  public void Main() {
  }
}
