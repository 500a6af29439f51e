// Stand-in for Unity's ContextMenu attribute; there is no editor here.
namespace UnityEngine
{
	public class ContextMenu : System.Attribute
	{
		public ContextMenu(string itemName)
		{
		}
	}
}
