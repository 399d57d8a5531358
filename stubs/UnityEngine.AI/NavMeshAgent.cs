// Stand-in for Unity's navigation agent (UnityEngine.AI): no navigation mesh; the agent moves
// straight toward its destination at its speed each frame and stops at stoppingDistance.
namespace UnityEngine.AI
{
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		public float stoppingDistance;
		public Vector3 destination;
		public bool hasPath;
		public Vector3 velocity;

		public bool SetDestination(Vector3 target)
		{
			destination = target;
			hasPath = Vector3.Distance(transform.position, target) > stoppingDistance;
			return true;
		}

		internal override void EngineUpdate()
		{
			if (!hasPath) { velocity = Vector3.zero; return; }
			Vector3 target = destination - (destination - transform.position).normalized * stoppingDistance;
			Vector3 next = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
			velocity = Time.deltaTime > 0 ? (next - transform.position) / Time.deltaTime : Vector3.zero;
			transform.position = next;
			if (Vector3.Distance(next, destination) <= stoppingDistance + 0.001f) { hasPath = false; velocity = Vector3.zero; }
		}
	}
}
