using UnityEngine;
using UnityEngine.EventSystems;

public partial class OpenPanel : MonoBehaviour
{
    /// <summary>
    /// Odd counter means the info panel is shown closed; ShowHideInfoPanel increments first, so an
    /// even count opens it.
    /// </summary>
    public OpenPanel() {
        counter = 1;
    }

    // Use this for initialization
    void Start ()
    {
        //Deactivate both panels on the beginning
        infoPanel.gameObject.SetActive(false);
        helpPanel.gameObject.SetActive(false);
    }

    void Update () {
        //If the user clicks away from the panel the panel will close
        if (Input.GetMouseButton(0) && !EventSystem.current.IsPointerOverGameObject()) {
            // Resetting to 1 means the next button press opens the panel again.
            counter = 1;
            infoPanel.gameObject.SetActive(false);
        }

        if (Input.GetMouseButton(0) && EventSystem.current.IsPointerOverGameObject()) {
            helpPanel.gameObject.SetActive(false);
        }
    }

    public void ShowHideInfoPanel()
    {
        //All these ifs are for the Close Action
        ++counter;
        // Odd closes the panel, unless isClosed is set, in which case it stays open.
        if (counter % 2 == 1)
        {
            infoPanel.gameObject.SetActive(false);  //It will be closed
            if (isClosed) {
                infoPanel.gameObject.SetActive(true);   //It will be opened again
            }
        }
        else
        {
            infoPanel.gameObject.SetActive(true);   //It will be opened
            isClosed = false;
        }
    }

    public void ShowHideHelpPanel() {
        helpPanel.gameObject.SetActive(true);
    }
}
