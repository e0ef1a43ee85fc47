/*
 * Holds OpenPanel's info and help panels, a public closed flag and a private counter.
 */
using UnityEngine;

public partial class OpenPanel
{
    public GameObject infoPanel, helpPanel;
    public bool isClosed;
    private int counter;
}
