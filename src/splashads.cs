using UnityEngine;

/// <summary>
/// Splash screen that opens MainMenu after a fixed delay.
/// </summary>
public class splashads : MonoBehaviour {

	
	// Use this for initialization
	void Start () {
		// Six seconds after the scene starts; the scene must be named MainMenu in the build
		// settings.
		Invoke("LoadScene",6.0f);
	}

	// Update is called once per frame
	void Update () {
	
	}
	
	void LoadScene()
	{
		Application.LoadLevel("MainMenu");
	}
}
