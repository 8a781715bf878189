/*
 * Shows the skin picker. The panel takes the camera background color, and the button for the
 * selected skin is shaded a darker gray than the rest. Selecting a skin, which also happens once
 * at start with the saved index, logs the choice and hands the index to ThemeModeController.
 */
using UnityEngine;
using UnityEngine.UI;

public class CanvasSelectSkin : MonoBehaviour {

    public Button[] buttons;
    public GameObject mainPanel;

    // Use this for initialization
    void Start() {
        Image img = mainPanel.GetComponent<Image>();
        img.color = Camera.main.backgroundColor;

        int i = 0;

        foreach (Button btn in buttons) {
            Image[] imgs = btn.GetComponentsInChildren<Image>();
            Image img3 = imgs[0];
            img3.color = Utilities.getColorFromRGB(160, 160, 160);

            Image imgBgr = imgs[1];

            i++;
        }

        GameData gameData = GameData.getSharedGamedata();
        ButtonSelect(gameData.currentSkinIndex);
    }

    // Update is called once per frame
    void Update() {

    }

    public void ButtonSelect(int index) {
        GlobalServices.googleAnalytics.LogEvent("Home", "Settings", "ChangeSkin", index);

        int i = 0;

        foreach (Button btn in buttons) {
            Image[] imgs = btn.GetComponentsInChildren<Image>();
            Image img3 = imgs[0];

            // Buttons are matched by their position in the array, so the array order must follow
            // the skin order. An index outside the array leaves every button light gray.
            if (i != index) {
                img3.color = Utilities.getColorFromRGB(160, 160, 160);
            }
            else {
                img3.color = Utilities.getColorFromRGB(100, 100, 100);
            }

            i++;
        }

        ThemeModeController.UpdateToSkinIndex(index);
    }

    public void ButtonBack() {
        Destroy(gameObject);
    }
}
