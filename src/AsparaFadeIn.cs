/*
 * Slides this object toward negative z by a fixed step each frame, then loads the asparamain scene
 * once z reaches -25 or below.
 */
using UnityEngine; 
  
[System.Serializable]
public class AsparaFadeIn : MonoBehaviour {
  public float fadeInfadeOutZ;
  
  public void asparafadeIn() {
    enabled = true;
  }
  
  public void Update() {
    if (transform.position.z >= -25) {
      float newPositionZ = transform.position.z - fadeInfadeOutZ;
      Vector3 pos = transform.position;
      pos.z = newPositionZ;
      transform.position = pos;
    }
    if (transform.position.z <= -25) {
      Application.LoadLevel("asparamain");
    }
  }
  
  public void Main() {
    enabled = false;
  }
}
