/*
 * On a click, the play texture loads the FreeRoam scene and shows the loading screen, and the
 * other texture clears saved preferences.
 */
using UnityEngine;

public class StartScreenScript : MonoBehaviour
{
    public GUITexture PlayButton;
    public GUITexture MoreCars;
    public GameObject LoadingScreen;

    void Start()
    {
        LoadingScreen.SetActive(false);
    }

	void Update ()
    {
        if(Input.GetMouseButtonDown(0))
        {
            if(PlayButton.HitTest(Input.mousePosition, Camera.main))
            {
                Application.LoadLevel("FreeRoam");
                LoadingScreen.SetActive(true);
            }

            if(MoreCars.HitTest(Input.mousePosition, Camera.main))
            {
                // Deletes every stored PlayerPrefs key.
                PlayerPrefs.DeleteAll();
            }
        }
	}
}
