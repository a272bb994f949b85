// Stand-in for the Ultimate Mobile and Android Native billing: it connects, and every purchase
// answers unpaid.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace SA.Common.Models
{
	public class Result
	{
		public bool isSuccess;
	}
}

namespace SA.Common.Data
{
	public class GoogleProductTemplate
	{
		public string SKU, LocalizedPrice;
	}
}

public class UM_BillingConnectionResult : SA.Common.Models.Result { }

public class UM_PurchaseResult : SA.Common.Models.Result
{
	public string productId;
}

public class UM_InAppPurchaseManager
{
	public static UM_InAppPurchaseManager Client { get; private set; } = new UM_InAppPurchaseManager();
	public event Action<UM_BillingConnectionResult> OnServiceConnected;
	public event Action<UM_PurchaseResult> OnPurchaseFinished;
	public bool IsConnected { get; private set; }

	public void Connect()
	{
		IsConnected = true;
		Debug.Log("Billing: connected");
		// Raised inside Connect itself, unlike the plugin's connection, which answers later; a
		// handler added after Connect never hears it.
		OnServiceConnected?.Invoke(new UM_BillingConnectionResult { isSuccess = true });
	}

	public bool IsProductPurchased(string productId) => false;

	public void Purchase(string productId)
	{
		Debug.Log("Billing: " + productId + " not paid");
		OnPurchaseFinished?.Invoke(new UM_PurchaseResult { productId = productId });
	}
}

public class AndroidInAppPurchaseManager
{
	public static AndroidInAppPurchaseManager Instance { get; } = new AndroidInAppPurchaseManager();
	public void Purchase(string sku) => UM_InAppPurchaseManager.Client.Purchase(sku);
}

/// <summary>InAppProducts is empty unless the host lists products.</summary>
public class AndroidNativeSettings
{
	public static AndroidNativeSettings Instance { get; private set; } = new AndroidNativeSettings();
	public List<SA.Common.Data.GoogleProductTemplate> InAppProducts = new List<SA.Common.Data.GoogleProductTemplate>();
}
