/*
 * Spawns meteor clones at this object's position after a random wait and launches them with
 * physics.
 */
using UnityEngine;

public class GenerarMeteoritos : MonoBehaviour
{
    public GameObject meteoro;
    public GameObject creater;
    public object tiempo;
    public float min = 2.5f;
    public float max = 10f;
    public float cont = 0;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // A new delay between min and max is drawn every frame, so cont meets a changing
        // threshold.
        float delay = Random.Range(min , max);

        cont += Time.deltaTime;

        if (cont > delay)
        {
            meteoros();
            cont = 0;
        }

    }

    public void meteoros()
    {
       
        int fuerzaLateral = Random.Range(-240, 240);
        GameObject obj = (GameObject)Instantiate(meteoro, transform.position, transform.rotation);
        obj.name = "meteoro";
        // The sideways force is from -240 up to 239, plus 500 upward, in local axes.
        obj.rigidbody.AddRelativeForce(fuerzaLateral, 500, 0);
        Destroy(obj,5);
    }

   
}
