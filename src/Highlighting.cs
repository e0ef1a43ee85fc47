using UnityEngine;
using UnityEngine.EventSystems;

public partial class Highlighting : MonoBehaviour
{
    void Start()
    {
        // Renderer.material gives this object its own material copy, so colouring it leaves other
        // parts that share the material unchanged.
        rend = GetComponent<Renderer>();
        rend.material.color = startColor;
    }

    //highlighting the object by change the color
    void OnMouseEnter()
    {
        // No hover colour while orbiting with the middle button or while the pointer is over UI.
        if (!Input.GetMouseButton(2) && !EventSystem.current.IsPointerOverGameObject()) {
            rend.material.color = hoverColor;
        }
    }

    void OnMouseExit()
    {
        rend.material.color = startColor;
    }

    void OnMouseOver()
    {
        //making objects unclickable while we use the buttons on the UI
        if (Input.GetMouseButtonDown(1) && !EventSystem.current.IsPointerOverGameObject()) {
            // The colour is held while the right button is down, matching the right click that
            // CameraOrbit uses to pick the target.
            rend.material.color = hoverColor;
        }

        //putting to normal color if the user click the other button
        if (Input.GetMouseButtonUp(1) && !EventSystem.current.IsPointerOverGameObject()) {
            rend.material.color = startColor;
        }
    }
}
