using UnityEngine;

/// <summary>
/// Update has no body, so this component does no per frame work.
/// </summary>
public class BackgroundRespawner : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		
	}
}
