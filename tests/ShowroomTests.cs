/*
 * Opens the vehicle showroom from the menu and checks browsing, buying vehicles and colours with
 * cash, stickers, the turntable and its popups. The Showroom helper runs Menu() and opens the
 * selection UI before playing its own lines.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShowroomTests : GameTest
{
	string Showroom(params string[] lines)
	{
		Menu();
		return Play("tap VehicleSelectionUI SetActive true") + Play(lines);
	}

	[Fact]
	public void ArrowsAndPicksShowOneVehicleWithStatsLockPriceAndStoreTheChoice()
	{
		// Left from the first vehicle wraps to index 4, shown as Vehicle5 and Stats5; it is
		// locked, so Continue stays disabled until an unlocked one such as index 0 is picked.
		Showroom("tap Showroom ArrowBtnClicked Left");
		Assert.True(Shown("Vehicle5") && Shown("Stats5") && Shown("CenterLock"));
		Assert.False(Shown("Vehicle1") || Shown("Stats1"));
		Assert.Equal("10000", TextOf("VehiclePrice"));
		Assert.False(Get<Button>("ContinueBtn").interactable);
		Assert.Equal(4, PlayerPrefs.GetInt("SelectedVehicle"));
		Play("tap Showroom DirectVehicleShow 0");
		Assert.True(Get<Button>("ContinueBtn").interactable);
		Assert.False(Shown("CenterLock"));
		Assert.Equal(0, PlayerPrefs.GetInt("SelectedVehicle"));
	}

	[Fact]
	public void BuyingAVehicleAsksThenDeductsAndUnlocksOrWarnsWhenShort()
	{
		PlayerPrefs.SetInt("TotalCash", 6500);
		// 6500 cash less vehicle 1's price leaves 500, so it costs 6000; that 500 is too little
		// for vehicle 2, which gives a Warning with a store button instead of Yes.
		Showroom("tap Showroom DirectVehicleShow 1", "tap Showroom vehicleBuyBtnClicked");
		Assert.Equal("Confirmation", TextOf("PurchasingTitle"));
		Play("tap PurchasingPopUp YesBtnClicked");
		Assert.Equal(500, Constants.GetTotalCash());
		Assert.Equal(1, PlayerPrefs.GetInt("Vehicle_1"));
		Assert.True(Get<Button>("ContinueBtn").interactable);
		Assert.False(Shown("VehicleLock2") || Shown("PurchasingPopUp"));
		Play("tap Showroom DirectVehicleShow 2", "tap Showroom vehicleBuyBtnClicked");
		Assert.Equal("Warning", TextOf("PurchasingTitle"));
		Assert.True(Shown("StoreBtn"));
		Assert.False(Shown("YesBtn"));
	}

	[Fact]
	public void BuyingAColourUnlocksItAndPickingItPaintsTheBody()
	{
		PlayerPrefs.SetInt("TotalCash", 1500);
		// The blue colour (index 1) takes all 1500 cash, so it costs 1500.
		Showroom("tap Showroom ColorBuyBtnClicked 1", "tap PurchasingPopUp YesBtnClicked");
		Assert.Equal(0, Constants.GetTotalCash());
		Assert.True(Get<Button>("ColorBlue").interactable);
		Assert.False(Shown("ColorLockBlue"));
		Play("tap Showroom ColorClicked 1");
		Assert.Equal("Blue", Get<MeshRenderer>("Body").material.mainTexture.name);
		Assert.Equal(1, PlayerPrefs.GetInt("SelectedVehicleColor"));
	}

	[Fact]
	public void StickersTakeTheChosenMaterial()
	{
		Showroom("tap Vehicle1 StickersTexturesChange 2");
		Assert.Equal("Sticker3", Get<MeshRenderer>("Sticker1").sharedMaterial.name);
		Assert.Equal("Sticker3", Get<MeshRenderer>("Sticker2").sharedMaterial.name);
	}

	[Fact]
	public void TurntableTurnsSlowlyAndFollowsASwipe()
	{
		Showroom("wait 1");
		// Idle for 1 s the turntable turns between -0.15 and -0.25 degrees; a swipe of 100 adds
		// -3.1 to -3.3 on top of that.
		float idle = Obj("Turntable").transform.localEulerAngles.y;
		Assert.InRange(idle, -0.25f, -0.15f);
		Play("swipe 100");
		Assert.InRange(Obj("Turntable").transform.localEulerAngles.y - idle, -3.3f, -3.1f);
	}

	[Fact]
	public void PopUpsResultGenericAndPurchasing()
	{
		Showroom("tap IntegrationManager TestPurchase");
		Assert.Equal("Purchase Failed", TextOf("Title"));
		GameObject popUp = Obj("MyPopup");
		Play("tap MyPopup BackBtn");
		// The destroyed popup compares as false through Unity's object equality.
		Assert.False(popUp);
		// The cars panel is hidden first so the message popup's button can be seen to show it
		// again.
		Play("tap CarsPanel SetActive false", "tap MsgPopUp SetActive true", "tap MsgPopUp ButtonCLicked");
		Assert.Null(Obj("MsgPopUp"));
		Assert.True(Shown("CarsPanel"));
		Play("tap Showroom DirectVehicleShow 4", "tap Showroom vehicleBuyBtnClicked", "tap PurchasingPopUp StoreBtnClicked");
		Assert.True(Shown("StorePopUp"));
		Play("tap PurchasingPopUp BackBtnClicked");
		Assert.False(Shown("PurchasingPopUp"));
	}
}
