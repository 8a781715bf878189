using UnityEngine;

public class MainCameraLoadScene : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        // Serves only as a bootstrap that moves straight on to the main menu.
        Application.LoadLevel("MainMenuScene");
    }

    // Update is called once per frame
    void Update()
    {

    }
}
