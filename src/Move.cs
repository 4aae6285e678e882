/*
 * Steers the object with the arrow keys: left and right turn it about z, and up and down move it
 * along its heading. It keeps its own copies of position and Euler rotation, changes them each
 * physics step and writes both back, so any change made to the transform elsewhere is overwritten.
 */
using UnityEngine;

public class Move : MonoBehaviour
{
	public float speed;
	public float rotationSpeed;
	private Transform myTrans;
	private Vector3 myPos;
	private Vector3 myRot;
	private float angle;
	void Start()
	{
		myTrans = this.transform;
		this.myPos = this.myTrans.position;
		this.myRot = this.myTrans.rotation.eulerAngles;
	}
	void FixedUpdate()
	{
		// The heading is the magnitude of all three Euler angles in radians. For rotation (0, 0,
		// 90) this gives pi/2. Any nonzero x or y angle also feeds into it.
		angle = myTrans.eulerAngles.magnitude*Mathf.Deg2Rad;
		if (Input.GetKey (KeyCode.RightArrow)) {
			// The turn is applied per fixed step and is not scaled by time.
			this.myRot.z -= this.rotationSpeed;
		}
		if (Input.GetKey (KeyCode.LeftArrow)) {
			this.myRot.z += this.rotationSpeed;
		}
		if (Input.GetKey (KeyCode.UpArrow)) {
			// Up moves along the heading at speed units per second; Down moves back along it at the
			// same speed.
			myPos.x +=  Mathf.Cos(angle)*this.speed * Time.deltaTime;
			myPos.y +=  Mathf.Sin(angle)*this.speed * Time.deltaTime;
		}
		if (Input.GetKey (KeyCode.DownArrow)) {
			myPos.x -=  Mathf.Cos(angle)*this.speed * Time.deltaTime;
			myPos.y -=  Mathf.Sin(angle)*this.speed * Time.deltaTime;

		}
		this.myTrans.position = this.myPos;
		this.myTrans.rotation = Quaternion.Euler(this.myRot);

	}
}
