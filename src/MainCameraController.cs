using UnityEngine;
[AddComponentMenu("Custom Scripts/Utilities/MainCameraController")]
public class MainCameraController : MonoBehaviour
{

    void Start()
    {
    }
		
		void Awake(){
			// Sets a 60 fps target, which is applied once at Awake.
			Application.targetFrameRate = 60;
		}

    // Update is called once per frame
    void Update()
    {

    }
}
