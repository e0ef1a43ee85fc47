/*
 * Holds SetInfoPanelText's references: the four models, the info panel's buttons b1 to b4, and the
 * text they fill.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class SetInfoPanelText
{
    public GameObject g1, g2, g3, g4;
    public GameObject b1, b2, b3, b4;
    public Text displayText;
}
