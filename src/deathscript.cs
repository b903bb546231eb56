using UnityEngine;

/// <summary>
/// Kept across scene loads; death plays the first audio source and stops the second.
/// </summary>
public class deathscript : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	    DontDestroyOnLoad(this.transform.gameObject);
	}

	void death()
	{
		// Needs at least two AudioSources on the object.
		gameObject.GetComponents<AudioSource>()[0].Play();
		gameObject.GetComponents<AudioSource>()[1].Stop();
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
}
