using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A basic popup. InitPopUp sets its title, message and button texts, and BackBtn removes the popup
/// from the scene.
/// </summary>
public class PopUp : MonoBehaviour {


	public Text title_txt;
	public Text msg_txt;
	public Text btn_txt;


	public void InitPopUp(string title, string msg, string btnText, string backBtnAction)
	{
		title_txt.text = title.ToString();
		msg_txt.text = msg.ToString();
		btn_txt.text = btnText.ToString();
	}

	public void BackBtn()
	{
		Destroy(this.gameObject);
	}


}
