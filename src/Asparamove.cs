/*
 * Plays AsparagusBorn once at start, at a random slow speed from 0.001 to 0.1.
 */
using UnityEngine; 
  
[System.Serializable]
public class Asparamove : MonoBehaviour {
  
  public void Start() {
    Animation anim = GetComponent<Animation>();
    anim["AsparagusBorn"].speed = Random.Range(0.001f, 0.1f);
    anim.Play("AsparagusBorn");
  }
  
  public void Main() {
  }
}
