/*
 * Runs a Unity ML-Agents agent that moves a CharacterController using actions for x/z displacement
 * and a yaw change in radians. Each episode resets it to (start_x, 2.1, start_z) with zero yaw.
 * Observations give the wall-hit flag set by the latest move, then x, z and yaw in radians.
 * Keyboard input can supply the same three actions.
 */
using UnityEngine;

using Unity.MLAgents;
using Unity.MLAgents.Actuators;
using Unity.MLAgents.Sensors;



public partial class Rat : Agent
{
	
    // Start is called before the first frame update
    void Start()
    {
        rBody = GetComponent<Rigidbody>();
        controller = GetComponent<CharacterController>();
        Application.targetFrameRate = 100;

    }

	float translation_speed = 1.0f;
	float rotation_speed = 1.0f;
	public float start_x;
	public float start_z;
	Rigidbody rBody;
	public CharacterController controller;
	bool wallhit;


	public override void OnEpisodeBegin()
	{
		// The controller is disabled while teleporting because an enabled CharacterController can
		// override a direct position write.
		controller.enabled = false;
		transform.position = new Vector3(start_x, 2.1f, start_z);
		transform.rotation = Quaternion.Euler(0, 0, 0);
		controller.enabled = true;
	}

  
	public override void CollectObservations(VectorSensor sensor)
	{
		Vector3 vec_p = new Vector3();
		vec_p.x = transform.position.x;
		vec_p.y = transform.position.z;
		// Converts degrees to radians, e.g. a yaw of 90 gives about 1.571.
		vec_p.z = Mathf.PI * transform.rotation.eulerAngles.y/180f;
		sensor.AddObservation(wallhit);
		sensor.AddObservation(vec_p);
	}

    
	public override void OnActionReceived(float[] vectorAction)
	{
		// move
		Vector3 controlSignal = Vector3.zero;
		controlSignal.x = vectorAction[0];
		controlSignal.z = vectorAction[1];

		// Converts radians to degrees, e.g. 0.2 becomes about 11.46.
		float angle_diff = vectorAction[2]*180f/Mathf.PI;

		Quaternion new_rotation = Quaternion.Euler(0, transform.rotation.eulerAngles.y + rotation_speed*angle_diff, 0);


		controller.Move(controlSignal * translation_speed);
		// Only an exact Sides match counts, so touching a wall while also grounded reads false.
		wallhit = controller.collisionFlags == CollisionFlags.Sides;
		transform.rotation = new_rotation;

		if (transform.localPosition.y < 0)
		{
			EndEpisode();
		}
	}

   
	public override void Heuristic(float[] actionsOut)
	{
		actionsOut[0] = 0.1f * Input.GetAxis("Horizontal");
		actionsOut[1] = 0.1f * Input.GetAxis("Vertical");
		float angle_diff = 0;
		if (Input.GetKey("q"))
		{
			angle_diff = -0.2f;
		}

		else if (Input.GetKey("e"))
		{
			angle_diff = +0.2f;
		}

		actionsOut[2] = angle_diff;
	}
}
