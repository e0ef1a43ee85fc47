/*
 * Holds Highlighting's rest and hover colours and a private renderer reference.
 */
using UnityEngine;

public partial class Highlighting
{
    public Color startColor, hoverColor;
    private Renderer rend;
}
