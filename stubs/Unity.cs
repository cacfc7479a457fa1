// A plain stand-in for Unity and ML-Agents: what Rat and its start call.
using System.Collections.Generic;
using System.Reflection;
using Unity.MLAgents.Sensors;
using UnityEngine;

namespace UnityEngine
{
	public record struct Vector3(float x, float y, float z)
	{
		public static Vector3 zero => new();
		public static Vector3 operator *(Vector3 v, float f) => new(v.x * f, v.y * f, v.z * f);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
	}

	public record struct Quaternion(Vector3 eulerAngles)
	{
		// Each angle within [0, 360), as in Unity.
		public static Quaternion Euler(float x, float y, float z) => new(new(wrap(x), wrap(y), wrap(z)));
		static float wrap(float angle) => (angle % 360 + 360) % 360;
	}

	public enum CollisionFlags { None, Sides, Below = 4 }

	public class Transform
	{
		public Vector3 position;
		public Quaternion rotation;
		public Vector3 localPosition => position;
	}

	public class Component
	{
		public Transform transform = new();
		/// <summary>
		/// Start runs in the constructor here; Unity calls it before the first frame.
		/// </summary>
		public Component() => GetType().GetMethod("Start", BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(this, null);
		/// <summary>
		/// Returns a fresh component sharing this transform on each call; Unity returns the one
		/// already attached.
		/// </summary>
		public T GetComponent<T>() where T : Component, new() => new() { transform = transform };
	}

	public class Rigidbody : Component { }

	public class CharacterController : Component
	{
		public bool enabled;
		public CollisionFlags collisionFlags;
		/// <summary>
		/// Only adds motion: there are no collisions, and collisionFlags stays as set; Unity's Move
		/// updates them.
		/// </summary>
		public void Move(Vector3 motion) => transform.position += motion;
	}

	public static class Mathf
	{
		public const float PI = System.MathF.PI;
	}

	public static class Application
	{
		public static int targetFrameRate;
	}

	public static class Input
	{
		public static string keys = "";
		public static bool GetKey(string name) => keys.Contains(name);
		public static float GetAxis(string name) => name == "Horizontal" ? held("d") - held("a") : held("w") - held("s");
		static float held(string name) => GetKey(name) ? 1 : 0;
	}
}

namespace Unity.MLAgents
{
	public abstract class Agent : Component
	{
		public abstract void OnEpisodeBegin();
		public abstract void CollectObservations(VectorSensor sensor);
		public abstract void OnActionReceived(float[] vectorAction);
		public abstract void Heuristic(float[] actionsOut);
		public void EndEpisode() => OnEpisodeBegin();
		// One step of the academy, the heuristic deciding.
		public VectorSensor Step(int actionSize)
		{
			float[] actions = new float[actionSize];
			Heuristic(actions);
			OnActionReceived(actions);
			VectorSensor sensor = new();
			CollectObservations(sensor);
			return sensor;
		}
	}
}

namespace Unity.MLAgents.Actuators { }

namespace Unity.MLAgents.Sensors
{
	public class VectorSensor : List<float>
	{
		public void AddObservation(bool observation) => Add(observation ? 1 : 0);
		public void AddObservation(Vector3 observation) => AddRange(new[] { observation.x, observation.y, observation.z });
	}
}
