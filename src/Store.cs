using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


/// <summary>
/// Store panel. On start it slides into view and fills the gold pack price labels with localized
/// store prices. It either destroys or hides itself on back, and it forwards pack purchases to
/// IntegrationManager.
/// </summary>
public class Store : MonoBehaviour {

	public int[] PriceVales = {3, 5, 7};
	
	public TweenPosition tweenPos;
	public Text[] goldPrices;//for server value
	
	
	
	// Use this for initialization
	void Start () 
	{
		tweenPos.enabled = true;
		// Resetting before playing forward makes the slide start from the beginning every time the
		// store is created.
		tweenPos.ResetToBeginning();
		tweenPos.PlayForward();
		
		SetServerValues();
	}


	void SetServerValues()//for server value
	{
		print("server values");
		// An empty string from getLocalizePrice means no localized price is available for that
		// product.
		if(IntegrationManager.Instance.getLocalizePrice("cp_1") != string.Empty )
		{
			goldPrices[0].text = IntegrationManager.Instance.getLocalizePrice("cp_1");
		}
		if(IntegrationManager.Instance.getLocalizePrice("cp_2") != string.Empty)
		{
			goldPrices[1].text = IntegrationManager.Instance.getLocalizePrice("cp_2");
		}
		if(IntegrationManager.Instance.getLocalizePrice("cp_3") != string.Empty)
		{
			goldPrices[2].text = IntegrationManager.Instance.getLocalizePrice("cp_3");
		}
		else
		{
			for(int i = 0; i < 3; i++)
			{
				goldPrices[i].text = PriceVales[i] + ".99$";
			}
		}
	}
	
	public void BackBtnClicked()
	{
		// In the main menu the store is destroyed; in other scenes it is only hidden so it can be
		// shown again.
		if(SceneManager.GetActiveScene().name == "MainMenu")
		{
			Destroy (this.gameObject);
		}
		else
		{
			this.gameObject.SetActive(false);
		}
	}
	
	public void Back_BtnClicked()
	{
		this.gameObject.SetActive(false);
	}

	public void CurrencyPack(string val)
	{
		// The string argument is passed through unchanged as the consumable product id.
		IntegrationManager.Instance.Purchase_Consumable(val);
	}
}
