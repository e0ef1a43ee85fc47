/*
 * Holds AnimationControl's state: the play-and-stop button, the two sprites it switches between,
 * and a private play flag.
 */
using UnityEngine;

public partial class AnimationControl
{
    public GameObject playAndStopButton;
    public Sprite playImage, stopImage;
    private bool play;
}
