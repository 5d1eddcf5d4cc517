// Stand-in for Unity's Light: keeps its settings; nothing is lit.
namespace UnityEngine
{
	public class Light : Behaviour
	{
		public float intensity = 1f;
		public Color color = Color.white;
		public float range = 10f;

		internal override void CopyFrom(Component source)
		{
			base.CopyFrom(source);
			Light l = (Light)source;
			intensity = l.intensity;
			color = l.color;
			range = l.range;
		}
	}
}
