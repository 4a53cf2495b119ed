// Stand-in for the car physics controller (RCC_CarControllerV3), outside code: the host sets
// NowShowDriftingText while the car drifts, as the controller does.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
	public static bool NowShowDriftingText;
}
