using UnityEngine;
using UnityEngine.SceneManagement;

public class tempScene : MonoBehaviour {
	// Use this for initialization
	void Start () {
        // Loads at once and replaces this scene. The name must be in the build settings.
        SceneManager.LoadScene("01_main_kor");
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
