using UnityEngine;

/// <summary>
/// The car's script: a hit voids the drift in progress. LapManager clears the flag.
/// </summary>
public class CollisionDetection : MonoBehaviour
{
	public static bool NoDrifting;

	void OnCollisionEnter (Collision collision)
	{
		NoDrifting=true;
	}
}
