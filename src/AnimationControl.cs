/*
 * Plays Animator states by name and pauses or resumes the Animator from one toggle button.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class AnimationControl : MonoBehaviour{

    public AnimationControl() {
        play = true;
    }

    public void PlayAnimation (string animationName) {
        gameObject.GetComponent<Animator>().Play (animationName);
    }

    public void changePlayStopButtonImage (){
        // On the first call play is true, so playImage is shown and the Animator is disabled; the
        // next call reverses both.
        playAndStopButton.GetComponent <Image>().sprite = play ? playImage : stopImage;
        gameObject.GetComponent<Animator>().enabled = !play;
        play = !play;
    }
}
