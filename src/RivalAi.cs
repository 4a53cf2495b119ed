using UnityEngine;

/// <summary>
/// Has no behaviour. The rival's score is simulated in LapManager.RivalDriftCounter.
/// </summary>
public class RivalAi : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
