using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Empty component; pausing is handled by Pause_Script.
/// </summary>
public class Script_Pause : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

    }
    
}
