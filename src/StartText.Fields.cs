/*
 * Holds the Text of the start prompt, which the tests expect hidden after the first click.
 */
using UnityEngine.UI;

public partial class StartText
{
    public Text startText;
}
