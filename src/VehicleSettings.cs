/*
 * Saves the chosen control scheme through Constants after a click sound: "Tilt", or "Buttons" for
 * any other value. It then hides its own game object.
 */
using UnityEngine;

public class VehicleSettings : MonoBehaviour
{
    SoundController soundController;
    void Start()
    {
        soundController = GameObject.FindObjectOfType<SoundController>();
    }

    public void ControlSelection(string val)
    {
        if (soundController != null)
        { soundController.ButtonSoundPlay(); }
        if (val == "Tilt")
            Constants.SetVehicleControl("Tilt");
        else
        {
            Constants.SetVehicleControl("Buttons");
        }
        this.gameObject.SetActive(false);
    }
}
