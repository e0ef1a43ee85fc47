/*
 * Drives the model-selection UI. There are four models g1–g4, each with three representation
 * squares, plus a selection panel with four entries and a play/stop button. Start hides every
 * model and square, opens the panel, rotates the selection button by -180° and leaves counter at
 * 2. SetG1–SetG4 activate exactly one model, and Update then shows that model's squares and the
 * play/stop button every frame while hiding the other squares. ShowHideLoadNewObjectPanel toggles
 * the panel by the parity of counter and turns the button 180° in the matching direction.
 */
using UnityEngine;

public partial class LoadNewObject : MonoBehaviour
{
    public LoadNewObject() {
        // Starts at 1; Start raises it to 2 while opening the panel, so an even counter means the
        // panel is open.
        counter = 1;
    }

    void Start ()
    {
        //Rotate the selectionButton Image
        RectTransform rt = selectionButton.GetComponent<RectTransform>();
        // Flips the button to its open-panel orientation; each later toggle turns it back by 180°.
        rt.Rotate (new Vector3 (0, 0, -180));

        //Deactivate all Objects
        g1.SetActive(false);
        g2.SetActive(false);
        g3.SetActive(false);
        g4.SetActive(false);

        //Deavtivate all RepresentationSquares
        as1_1.SetActive (false);
        as1_2.SetActive (false);
        as1_3.SetActive (false);
        as2_1.SetActive (false);
        as2_2.SetActive (false);
        as2_3.SetActive (false);
        as3_1.SetActive (false);
        as3_2.SetActive (false);
        as3_3.SetActive (false);
        as4_1.SetActive (false);
        as4_2.SetActive (false);
        as4_3.SetActive (false);

        //Activate Panel with File Selection
        laodNewObjectPanel.gameObject.SetActive(true);
        obj1.gameObject.SetActive (true);
        obj2.gameObject.SetActive (true);
        obj3.gameObject.SetActive (true);
        obj4.gameObject.SetActive (true);
        // Records that the panel is open, so the first toggle makes counter 3 (odd) and closes it.
        counter++;

        //Deactivate the start button GO1
        playAndStopButton.gameObject.SetActive (false);
    }

    void Update ()
    {
        // Blocks run in order and each one hides the other models' squares, so if several models
        // were active, the last one checked would win.
        if (g1.activeSelf) {
            as1_1.SetActive (true);
            as1_2.SetActive (true);
            as1_3.SetActive (true);
            //Activate the start button for Object g1
            playAndStopButton.gameObject.SetActive (true);
            as2_1.SetActive (false);
            as2_2.SetActive (false);
            as2_3.SetActive (false);
            as3_1.SetActive (false);
            as3_2.SetActive (false);
            as3_3.SetActive (false);
            as4_1.SetActive (false);
            as4_2.SetActive (false);
            as4_3.SetActive (false);
        }

        if (g2.activeSelf) {
            as1_1.SetActive (false);
            as1_2.SetActive (false);
            as1_3.SetActive (false);
            as2_1.SetActive (true);
            as2_2.SetActive (true);
            as2_3.SetActive (true);
            //Activate the start button for Object g2
            playAndStopButton.gameObject.SetActive (true);
            as3_1.SetActive (false);
            as3_2.SetActive (false);
            as3_3.SetActive (false);
            as4_1.SetActive (false);
            as4_2.SetActive (false);
            as4_3.SetActive (false);
        }

        if (g3.activeSelf) {
            as1_1.SetActive (false);
            as1_2.SetActive (false);
            as1_3.SetActive (false);
            as2_1.SetActive (false);
            as2_2.SetActive (false);
            as2_3.SetActive (false);
            as3_1.SetActive (true);
            as3_2.SetActive (true);
            as3_3.SetActive (true);
            //Activate the start button for Object g3
            playAndStopButton.gameObject.SetActive (true);
            as4_1.SetActive (false);
            as4_2.SetActive (false);
            as4_3.SetActive (false);
        }

        if (g4.activeSelf) {
            as1_1.SetActive (false);
            as1_2.SetActive (false);
            as1_3.SetActive (false);
            as2_1.SetActive (false);
            as2_2.SetActive (false);
            as2_3.SetActive (false);
            as3_1.SetActive (false);
            as3_2.SetActive (false);
            as3_3.SetActive (false);
            as4_1.SetActive (true);
            as4_2.SetActive (true);
            as4_3.SetActive (true);
            //Activate the start button for Object g4
            playAndStopButton.gameObject.SetActive (true);
        }
    }
    public void ShowHideLoadNewObjectPanel()
    {
        ++counter;
        // Counter 2 becomes 3 (odd), so the panel closes and rotates -180°; 3 becomes 4 (even), so
        // it reopens and rotates +180°.
        if (counter % 2 == 1)
        {
            laodNewObjectPanel.gameObject.SetActive(false);
            obj1.gameObject.SetActive (false);
            obj2.gameObject.SetActive (false);
            obj3.gameObject.SetActive (false);
            obj4.gameObject.SetActive (false);
            RectTransform rt = selectionButton.GetComponent<RectTransform>();
            rt.Rotate (new Vector3 (0, 0, -180));
        }
        else
        {
            laodNewObjectPanel.gameObject.SetActive(true);
            obj1.gameObject.SetActive (true);
            obj2.gameObject.SetActive (true);
            obj3.gameObject.SetActive (true);
            obj4.gameObject.SetActive (true);
            RectTransform rt = selectionButton.GetComponent<RectTransform>();
            rt.Rotate (new Vector3 (0, 0, 180));
        }
    }

    /// <summary>
    /// Deactivating the other models keeps exactly one active, so Update shows only that model's
    /// squares.
    /// </summary>
    public void SetG1() {
        g1.SetActive (true);
        g2.SetActive(false);
        g3.SetActive(false);
        g4.SetActive(false);
    }

    public void SetG2(){
        g1.SetActive (false);
        g2.SetActive(true);
        g3.SetActive(false);
        g4.SetActive(false);
    }

    public void SetG3(){
        g1.SetActive (false);
        g2.SetActive(false);
        g3.SetActive(true);
        g4.SetActive(false);
    }

    public void SetG4(){
        g1.SetActive (false);
        g2.SetActive(false);
        g3.SetActive(false);
        g4.SetActive(true);
    }
}
