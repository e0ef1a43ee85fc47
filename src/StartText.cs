using UnityEngine;

/// <summary>
/// The prompt is shown at start and hidden for good on the first left-button release anywhere.
/// </summary>
public partial class StartText : MonoBehaviour
{

    // Use this for initialization
    void Start ()
    {
        //set the startText at the beginning
        startText.text = "Bitte wählen Sie im Menü ein Getriebe aus";
    }

    // Update is called once per frame
    void Update ()
    {
        //close startText by clicking somewhere
        if (Input.GetMouseButtonUp(0))
            startText.enabled = false;
    }
}
