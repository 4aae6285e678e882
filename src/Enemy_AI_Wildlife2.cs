/*
 * Keeps a scene-placed creature walking forward and, at each point1 or point2 trigger, turns it
 * toward the waypoint named for its object, so it shuttles between two waypoints.
 */
using UnityEngine;

public class Enemy_AI_Wildlife2 : MonoBehaviour {
    private bool LookAtTarget;
    private float speed = 0.1f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // 0.1 units per rendered frame, so pace depends on frame rate.
        transform.Translate(Vector3.forward * speed);
	}


    void OnTriggerEnter(Collider trig)//movement 
    {
        // A point2 trigger aims the creature at its Point1 waypoint and point1 at its Point2;
        // names match exactly, with no (Clone) suffix, and other names keep their heading.
        if (trig.gameObject.tag == "point2")
        {
            if (transform.gameObject.name == "frog1")
            {
                transform.LookAt(GameObject.Find("frogPoint1").transform);
            }
            else if (transform.gameObject.name == "raven")
            {
                transform.LookAt(GameObject.Find("RavenPoint1").transform);
            }
            else if (transform.gameObject.name == "spider1")
            {
                transform.LookAt(GameObject.Find("SpiderPoint1").transform);
            }
            else if (transform.gameObject.name == "bat")
            {
                transform.LookAt(GameObject.Find("BatPoint1").transform);
            }
        }
        else if (trig.gameObject.tag == "point1")
        {
            if (transform.gameObject.name == "frog1")
            {
                transform.LookAt(GameObject.Find("frogPoint2").transform);
            }
            else if (transform.gameObject.name == "raven")
            {
                transform.LookAt(GameObject.Find("RavenPoint2").transform);
            }
            else if (transform.gameObject.name == "spider1")
            {
                transform.LookAt(GameObject.Find("SpiderPoint2").transform);
            }
            else if (transform.gameObject.name == "bat")
            {
                transform.LookAt(GameObject.Find("BatPoint2").transform);
            }
        }
    }
}
