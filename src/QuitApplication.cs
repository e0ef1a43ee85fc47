/*
 * Gives UI elements a public method that quits the running application.
 */
using UnityEngine;

public class QuitApplication : MonoBehaviour{

    //close program 
    public void ExitGame()
    {
        Application.Quit();
    }
}
