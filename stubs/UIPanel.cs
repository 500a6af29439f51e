// Stand-in for NGUI's UIPanel: marks a panel of widgets; nothing is drawn.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
}
