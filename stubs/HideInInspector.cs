// Stand-in for Unity's HideInInspector attribute; there is no inspector here.
namespace UnityEngine
{
	public class HideInInspector : System.Attribute
	{
	}
}
