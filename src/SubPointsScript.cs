using UnityEngine;

/// <summary>
/// Lap checkpoints. The static flags are shared with LapManager, which clears them.
/// </summary>
public class SubPointsScript : MonoBehaviour
{
	public static bool FirstSubPoint=false;
	public static bool SecondSubPoint;

	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	void OnTriggerEnter (Collider other)
	{
		
		if(tag=="SubPoint")
		{
			Debug.Log("1");
			FirstSubPoint=true;
		}
		// The second point counts only after the first one, which makes the lap order hold.
		if(tag=="SubPoint2" && FirstSubPoint)
		{
			Debug.Log("2");
			SecondSubPoint=true;
		}
	}

}
