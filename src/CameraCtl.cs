/*
 * Moves the object this script is attached to, based on keys polled every frame. Space snaps it to
 * a fixed world position. Q and E raise or lower it in world space. W, S, A and D translate it
 * along its own local axes.
 */
using UnityEngine;

public class cameraCtl : MonoBehaviour
{
    GameObject cameraObject;

    void Start()
    {
        cameraObject = this.gameObject;
    }


    // Update is called once per frame
    void Update()
    {
        if (Input.GetKey(KeyCode.Space))
        {
            cameraObject.transform.position = new Vector3(0, 2, 3.5f);
        }

        if (Input.GetKey(KeyCode.Q))
        {
            // The 0.25 step is applied per frame and is not scaled by Time.deltaTime, so the speed
            // depends on frame rate: at 60 fps, holding Q climbs 15 units per second.
            this.transform.position = new Vector3(transform.position.x, transform.position.y + 0.25f, transform.position.z);
        }


        if (Input.GetKey(KeyCode.E))
        {
            this.transform.position = new Vector3(transform.position.x, transform.position.y - 0.25f, transform.position.z);
        }

        if (Input.GetKey(KeyCode.W))
        {
            // Translate defaults to local space, so forward follows the object's facing. Forward
            // and back move 5 units per second, while A and D move only 0.25 units per second.
            cameraObject.transform.Translate(new Vector3(0, 0, 5 * Time.deltaTime));
        }

        if (Input.GetKey(KeyCode.S))
        {
            cameraObject.transform.Translate(new Vector3(0, 0, -5 * Time.deltaTime));
        }

        if (Input.GetKey(KeyCode.A))
        {
            cameraObject.transform.Translate(new Vector3(-0.25f * Time.deltaTime, 0, 0));
        }

        if (Input.GetKey(KeyCode.D))
        {
            cameraObject.transform.Translate(new Vector3(0.25f * Time.deltaTime, 0, 0));
        }



    }

}
