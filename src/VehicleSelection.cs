/*
 * Runs the vehicle showroom: browsing, locks, buying vehicles and paint, and choosing a colour.
 * Counter indexes the shown vehicle across vehicleList, StatsList and vehiclePriceList, and
 * ColorCounter indexes the paint across ColorBtnList, ColorList and colorPriceList. Ownership is
 * kept in PlayerPrefs as "Vehicle_i" and "Color_i", with 1 for owned and 0 for locked, and the
 * lock UI is redrawn from those keys after each change. The buy buttons only check cash and open
 * the purchasing popup; PurchaseActiveVehicle and PurchaseActiveColor do the unlocking and
 * spending.
 */
using UnityEngine;
using UnityEngine.UI;

public class VehicleSelection : MonoBehaviour
{
    public GameObject[] vehicleList;
    public GameObject[] vehicleBodyList;
    public GameObject[] vehicle_LowerLockList;
    public GameObject[] ColorBtnList;
    public GameObject[] ColorList;
    public GameObject vehicle_CenterLock;
    public GameObject buyBtn;
    public GameObject continueBtn;
    public Text vehicleBuy_txt;
    public Material[] vehicleColorList;
    public GameObject[] StatsList;
    public GameObject purchasingPopUp;

    [HideInInspector]
    public int Counter;
    [HideInInspector]
    public int ColorCounter;

    SoundController soundController;

    /// <summary>
    /// These run parallel to the vehicle and colour lists with five entries each, so Counter and
    /// colour indices must stay within 0 to 4.
    /// </summary>
    int[] vehiclePriceList = new int[] { 5000, 6000, 7000, 8000, 10000 };
    int[] colorPriceList = new int[] { 1000, 1500, 2000, 2500, 3000 };


    public GameObject loadingPanel, vehicleSelection_UI, MsgPopUp, carsPanel, mainCam;
    public Text EnergyMsg;

    void OnEnable()
    {

    }
    void Awake()
    {
        // Runs before Start seeds the vehicle keys. On a first launch, CenterLock here reads 0 and
        // shows a lock, and Start's CenterLock redraws it after seeding.
        ShowVehicle();
        soundController = GameObject.FindObjectOfType<SoundController>();
    }

    void Start()
    {
        InitVehicleLock();
        VehicleLowerLocksEnable();
        CenterLock();
        ColorEnable();
        InitCar();
    }

    void ShowVehicle()
    {
        for (int i = 0; i < vehicleList.Length; i++)
        {
            vehicleList[i].SetActive(false);
        }
        vehicleList[Counter].SetActive(true);
        SetSelectedVehicle(Counter);
        StatsShow();
        CenterLock();
        ColorEnable();
    }

    void InitVehicleLock()
    {
        // Seeds keys only when vehicle 0 has none: vehicle 0 is free and the rest are locked.
        // Colour keys are never seeded, so every colour reads 0 and starts locked.
        if (!PlayerPrefs.HasKey("Vehicle_" + 0))
        {
            for (int i = 0; i < vehicle_LowerLockList.Length; i++)
            {
                if (i == 0)
                    PlayerPrefs.SetInt("Vehicle_" + i, 1);
                else
                    PlayerPrefs.SetInt("Vehicle_" + i, 0);
            }
        }
    }

    void VehicleLowerLocksEnable()
    {
        for (int i = 0; i < vehicle_LowerLockList.Length; i++)
        {
            if (PlayerPrefs.GetInt("Vehicle_" + i) == 0)
            {
                vehicle_LowerLockList[i].SetActive(true);
            }
            else
            {
                vehicle_LowerLockList[i].SetActive(false);
            }
        }
    }
    /// <summary>
    /// Unlocks and charges without checking the balance; the cash test is made in
    /// vehicleBuyBtnClicked.
    /// </summary>
    public void PurchaseActiveVehicle()
    {
        PlayerPrefs.SetInt("Vehicle_" + Counter, 1);
        Constants.ConsumeTotalCash(vehiclePriceList[Counter]);
        CenterLock();
        VehicleLowerLocksEnable();
    }
    public void PurchaseActiveColor()
    {
        PlayerPrefs.SetInt("Color_" + ColorCounter, 1);
        Constants.ConsumeTotalCash(colorPriceList[ColorCounter]);
        ColorEnable();
    }
    void ColorEnable()
    {
        for (int i = 0; i < ColorBtnList.Length; i++)
        {
            // A locked colour shows its buy button and disables its swatch; an owned colour hides
            // the buy button and enables the swatch.
            if (PlayerPrefs.GetInt("Color_" + i) == 0)
            {
                ColorBtnList[i].SetActive(true);
                ColorList[i].GetComponent<Button>().interactable = false;

            }
            else
            {
                ColorBtnList[i].SetActive(false);
                ColorList[i].GetComponent<Button>().interactable = true;
            }
        }
    }

    void CenterLock()
    {
        if (PlayerPrefs.GetInt("Vehicle_" + Counter) == 0)
        {
            vehicle_CenterLock.SetActive(true);
            buyBtn.SetActive(true);
            continueBtn.GetComponent<Button>().interactable = false;
        }
        else
        {
            vehicle_CenterLock.SetActive(false);
            buyBtn.SetActive(false);
            continueBtn.GetComponent<Button>().interactable = true;
        }
        // The price label is set whether or not the vehicle is owned.
        vehicleBuy_txt.text = vehiclePriceList[Counter].ToString();
    }

    void StatsShow()
    {
        for (int i = 0; i < StatsList.Length; i++)
        {
            StatsList[i].SetActive(false);
        }
        StatsList[Counter].SetActive(true);
    }

    public void ColorBuyBtnClicked(int index)
    {
        ColorCounter = index;
        // Tells the popup whether the purchase can go through, and PurchasingType false marks it
        // as paint rather than a vehicle.
        if (Constants.GetTotalCash() >= colorPriceList[index])
        {
            purchasingPopUp.GetComponent<PurchasingPopUp>().isPurchase = true;
            print("buy success");
        }
        else
        {
            purchasingPopUp.GetComponent<PurchasingPopUp>().isPurchase = false;
            print("not buy");
        }
        purchasingPopUp.SetActive(true);
        purchasingPopUp.GetComponent<PurchasingPopUp>().PurchasingType = false;
    }
    public void vehicleBuyBtnClicked()
    {
        if (Constants.GetTotalCash() >= vehiclePriceList[Counter])
        {
            purchasingPopUp.GetComponent<PurchasingPopUp>().isPurchase = true;

        }
        else
            purchasingPopUp.GetComponent<PurchasingPopUp>().isPurchase = false;

        purchasingPopUp.SetActive(true);
        purchasingPopUp.GetComponent<PurchasingPopUp>().PurchasingType = true;

    }
    public void ArrowBtnClicked(string arrowName)
    {
        if (arrowName.Equals("Left"))
        {
            // Wraps around: with five vehicles, Left from 0 goes to 4 and Right from 4 goes to 0.
            // Any name other than "Left" moves right.
            if (Counter == 0)
            {
                Counter = vehicleList.Length;
            }
            Counter--;
            ShowVehicle();
        }
        else
        {
            if (Counter == vehicleList.Length - 1)
            {
                Counter = -1;
            }
            Counter++;
            ShowVehicle();
        }
        if (soundController != null)
        {
            soundController.ButtonSoundPlay();
        }
    }

    void InitCar()
    {
        int colIndex = PlayerPrefs.GetInt("SelectedVehicleColor", 0);
        // Applies the saved colour to the first body only, whichever vehicle is saved as selected.
        vehicleBodyList[0].GetComponent<MeshRenderer>().material.mainTexture = vehicleColorList[colIndex].mainTexture;
    }

    public void ColorClicked(int index)
    {
        // Reading material gives this renderer its own material instance, so only this body
        // changes.
        vehicleBodyList[Counter].GetComponent<MeshRenderer>().material.mainTexture = vehicleColorList[index].mainTexture;
        if (soundController != null)
        {
            soundController.ButtonSoundPlay();
        }
        SetSelectedVehicleColor(index);
    }
    public void DirectVehicleShow(int index)
    {
        Counter = index;
        ShowVehicle();
        if (soundController != null)
        {
            soundController.ButtonSoundPlay();
        }
    }

    public void ContinueBtnClicked()
    {
        if (soundController != null)
        {
            soundController.ButtonSoundPlay();
        }
        loadingPanel.SetActive(true);
        vehicleSelection_UI.SetActive(false);
    }
    public void WatchVideoGetEnergy()
    {
        if (soundController != null)
        {
            soundController.ButtonSoundPlay();
        }
    }
    public void BackBtnPopUp()
    {
        if (soundController != null)
        {
            soundController.ButtonSoundPlay();
        }
        MsgPopUp.SetActive(false);
        carsPanel.SetActive(true);
    }
    public void BackBtnClicked()
    {
        if (soundController != null)
        {
            soundController.ButtonSoundPlay();
        }
        vehicleSelection_UI.SetActive(false);
        mainCam.SetActive(true);
        // Refreshes the menu cash label, since purchases here may have spent cash.
        FindObjectOfType<UIController>().UpdateTotalCashUI();
    }
    public void UnlimitedEnergyClicked()
    {
        if (soundController != null)
        {
            soundController.ButtonSoundPlay();
        }
    }
    public void SetSelectedVehicle(int index)
    {
        // Called from ShowVehicle, so the browsed index is saved even when that vehicle is locked.
        PlayerPrefs.SetInt("SelectedVehicle", index);
    }
    public void SetSelectedVehicleColor(int index)
    {
        PlayerPrefs.SetInt("SelectedVehicleColor", index);
    }
}
