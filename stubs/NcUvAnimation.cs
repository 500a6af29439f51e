// Stand-in for the FX asset's texture scroller NcUvAnimation: its scroll speed only.
using UnityEngine;

public class NcUvAnimation : MonoBehaviour
{
	public float m_fScrollSpeedX;
}
