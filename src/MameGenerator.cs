using System;
using UnityEngine;

[Serializable]
public class MameGenerator : MonoBehaviour
{
    public GameObject mameprefab;

    //A private variable that get the number of instantiated bean.
    private int mamelimit;

    //A private variable that get the number of instantiated interval.
    private float timer;

    //A function that is executed when the game starts.
    public virtual void Start ()
    {
        //Initialize the number of bean and the interval of instantiated bean.
        timer = 0;
        // The timer starts at zero, so the first bean spawns on the first frame.
        mamelimit = 0;
    }

    //A function that is executed per frame.
    public virtual void Update ()
    {
        //Prepare range of instantiate, and randomly get distance of generated.
        timer -= Time.deltaTime;
        if(timer < 0)
        {
            float x = UnityEngine.Random.Range(-10f, 10f);
            float z = UnityEngine.Random.Range(-1f, 1f);
            // Beans spawn 25 units above the generator, within 10 units on x and 1 unit on z.
            Vector3 position = transform.position + new Vector3(x, 25, z);

            //Instantiate bean.
            Instantiate (mameprefab, position, UnityEngine.Random.rotation);

            //Count the number of instantiated.
            mamelimit += 1;
            // The count is never reset, so from the 300th bean onward the fade message is sent on
            // every spawn.
            if(mamelimit >= 300)GameObject.FindWithTag("Fade").SendMessage("asparafadeIn");

            //Prepare the interval of instantiated bean.
            timer = UnityEngine.Random.Range(0.1f, 0.5f);
        }
    }

    public virtual void Main ()
    {
    }
}
