using UnityEngine;
using UnityEngine.UI;

public partial class SetInfoPanelText : MonoBehaviour
{
    void Start ()
    {
        //in case the panel is closed and opened again, we need to set the text form the last loaded object
        if (g1.activeSelf) {
            // With no model active the text is left unchanged; a later match overwrites an earlier
            // one.
            TaskOnClickB1 ();
        }
        if (g2.activeSelf) {
            TaskOnClickB2 ();
        }
        if (g3.activeSelf) {
            TaskOnClickB3 ();
        }
        if (g4.activeSelf) {
            TaskOnClickB4 ();
        }
    }

    void Update ()
    {
        // Buttons b1 to b4 each show the facts of the matching model; each frame replaces the
        // listener, so a click runs its handler once.
        Button btn1 = b1.GetComponent<Button>();
        btn1.onClick.RemoveListener(TaskOnClickB1);
        btn1.onClick.AddListener(TaskOnClickB1);

        Button btn2 = b2.GetComponent<Button>();
        btn2.onClick.RemoveListener(TaskOnClickB2);
        btn2.onClick.AddListener(TaskOnClickB2);

        Button btn3 = b3.GetComponent<Button>();
        btn3.onClick.RemoveListener(TaskOnClickB3);
        btn3.onClick.AddListener(TaskOnClickB3);

        Button btn4 = b4.GetComponent<Button>();
        btn4.onClick.RemoveListener(TaskOnClickB4);
        btn4.onClick.AddListener(TaskOnClickB4);
    }

    void TaskOnClickB1 () {
        // The bold tags render only if displayText has rich text enabled.
        displayText.text = "<b>Planetengetriebe</b>\n\n- Zur Übertragung hoher Drehmomente bis 180 Nm\n- Aussendurchmesser 6 - 81 mm\n- Untersetzungen von 4:1 bis 6285:1" +
                            "\n- Hohe Leistung auf kleinstem Raum\n- Konzentrischer Getriebeeingang und -ausgang";
    }

    void TaskOnClickB2 () {
        displayText.text = "<b>Spindelgetriebe</b>\n\n- Kompakte Spindelantriebe mit Planetengetriebe für lineare Bewegungen\n"+ 
                            " - Integrierte Axiallagerung sorgt für hohe Axiallasten\n- Hohe Kräfte und Vorschubgeschwindigkeiten möglich";
    }

    void TaskOnClickB3() {
        // Model 3 shows only a heading, with no product facts.
        displayText.text = "<b>Customized</b>";
    }

    void TaskOnClickB4 () {
        displayText.text = "<b>Stirnradgetriebe</b>\n\n- Für kleine Drehmomente\n- Außendurchmesser 12 - 45 mm\n- Untersetzungen von 6:1 bis 5752:1" +
                            "\n- Geringe Geräuschentwicklung\n- Hoher Wirkungsgrad\n- Abgangsdrehmoment bis 2 Nm";
    }
}
