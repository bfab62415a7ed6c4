// Stand-in for Unity's navigation: a flat open NavMesh on the ground plane (y = 0), where every
// sample succeeds and no ray meets an edge, and an agent that walks straight to its destination.
namespace UnityEngine.AI
{
	public struct NavMeshHit
	{
		public Vector3 position;
		public bool hit;
	}

	public enum NavMeshPathStatus { PathComplete, PathPartial, PathInvalid }

	public static class NavMesh
	{
		public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
		{
			hit = new NavMeshHit { position = new Vector3(sourcePosition.x, 0, sourcePosition.z), hit = true };
			return true;
		}

		public static bool Raycast(Vector3 sourcePosition, Vector3 targetPosition, out NavMeshHit hit, int areaMask)
		{
			hit = new NavMeshHit { position = targetPosition, hit = false };
			return false;
		}
	}

	/// <summary>
	/// Walks its object toward the destination on the ground plane at its speed, facing the way it
	/// goes; within a step of the goal it brakes, halving the distance left each frame.
	/// </summary>
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		public float acceleration = 8f;
		public float angularSpeed = 120f;
		public Vector3 destination;
		bool hasDestination;

		public NavMeshPathStatus pathStatus { get { return NavMeshPathStatus.PathComplete; } }

		public float remainingDistance
		{
			get
			{
				if (!hasDestination) return 0;
				Vector3 d = destination - transform.position;
				d.y = 0;
				return d.magnitude;
			}
		}

		public bool SetDestination(Vector3 target)
		{
			destination = target;
			hasDestination = true;
			return true;
		}

		void Update()
		{
			if (!hasDestination) return;
			Vector3 d = destination - transform.position;
			d.y = 0;
			float left = d.magnitude;
			if (left < 1e-4f) return;
			float step = speed * Time.deltaTime < left ? speed * Time.deltaTime : left / 2f;
			transform.position += d / left * step;
			transform.rotation = Quaternion.LookRotation(d);
		}
	}
}
