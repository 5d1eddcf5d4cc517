// Stand-in for Unity's Light: a Behaviour that keeps enabled and active only; nothing is lit.
namespace UnityEngine
{
	public class Light : Behaviour
	{
	}
}
