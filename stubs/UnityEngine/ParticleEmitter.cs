// Stand-in for Unity's legacy ParticleEmitter: keeps its state and counts emitted particles and simulated time.
namespace UnityEngine
{
	public class ParticleEmitter : Component
	{
		public bool emit = true;

		// Particles emitted by Emit so far (they never die here).
		public int particleCount { get; private set; }

		// Seconds passed to Simulate so far.
		public float simulatedTime { get; private set; }

		public void Emit()
		{
			particleCount++;
		}

		public void Simulate(float deltaTime)
		{
			simulatedTime += deltaTime;
		}

		internal override void CopyFrom(Component source)
		{
			base.CopyFrom(source);
			ParticleEmitter p = (ParticleEmitter)source;
			emit = p.emit;
		}
	}
}
