using UnityEngine;

/// <summary>
/// The end of a round: MissionCompletion, StopWatch and playerController set gameOver.
/// </summary>
public class Controller : MonoBehaviour {
	public static bool gameOver;
}
