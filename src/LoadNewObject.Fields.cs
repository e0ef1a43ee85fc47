/*
 * Holds LoadNewObject's references: the four models, twelve animation buttons, the selection panel
 * and its buttons, and a private counter. GearboxScene sets the as fields by name through
 * reflection.
 */
using UnityEngine;

public partial class LoadNewObject
{
    public GameObject g1, g2, g3, g4;
    public GameObject as1_1, as1_2, as1_3, as2_1, as2_2, as2_3, as3_1, as3_2, as3_3, as4_1, as4_2, as4_3;
    public GameObject laodNewObjectPanel, selectionButton, playAndStopButton;
    public GameObject obj1, obj2, obj3, obj4;
    private int counter;
}
