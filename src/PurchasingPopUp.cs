using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Purchase dialog reused in two modes. isPurchase selects a yes/no confirmation or a
/// not-enough-gold warning with back and store buttons. The layout is rebuilt on every enable, so
/// isPurchase must be set before the object is activated.
/// </summary>
public class PurchasingPopUp : MonoBehaviour {

	public bool isPurchase;
	/// <summary>
	/// When true, confirming buys the active vehicle; when false, it buys the active colour.
	/// </summary>
	public bool PurchasingType;
	public Text msg;
	public Text title;

	public GameObject noBtn;
	public GameObject yesBtn;
	public GameObject backBtn;
	public GameObject storeBtn;
	public GameObject storePop;


	void OnEnable()
	{
		PopUpInit();
		print("isPurchasing "+isPurchase);
	}

	void PopUpInit()
	{
		if(isPurchase)
		{
			noBtn.SetActive(true);
			yesBtn.SetActive(true);
			
			backBtn.SetActive(false);
			storeBtn.SetActive(false);
			msg.text = "Are You Sure ?";
			title.text = "Confirmation";
			
		}
		else
		{
			noBtn.SetActive(false);
			yesBtn.SetActive(false);
			
			backBtn.SetActive(true);
			storeBtn.SetActive(true);
			msg.text = "Not Enough Gold To Buy This \n Go To Store";
			title.text = "Warning";
		}
	}

	public void NoBtnClicked()
	{
		BackBtnClicked();
	}
	
	public void YesBtnClicked()
	{
		if(PurchasingType)
		{
			// The purchase goes through VehicleSelection first, and the dialog hides afterwards.
			FindObjectOfType<VehicleSelection>().PurchaseActiveVehicle();
		}
		else
		{
			FindObjectOfType<VehicleSelection>().PurchaseActiveColor();
		}
		BackBtnClicked();
	}
	
	public void BackBtnClicked()
	{
		// Only deactivated, so the same dialog can be enabled again and rebuilt by OnEnable.
		this.gameObject.SetActive(false);
	}


	public void StoreBtnClicked()
	{
		storePop.SetActive(true);
	}
}
