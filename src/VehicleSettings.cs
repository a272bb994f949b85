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
        if (val == "tilt")
            Constants.SetVehicleControl("tilt");
        else
        {
            Constants.SetVehicleControl("buttons");
        }
        this.gameObject.SetActive(false);
    }
}
