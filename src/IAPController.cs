// Stand-in for the store's in-app billing (Google IAB): no store can be had here, so billing is
// unsupported, no product is valid and every purchase ends unpaid.
using System;
using System.Collections;

/// <summary>
/// In-app purchases. The game's flow: MobileNetwork subscribes onPurchaseCompleted and calls
/// PurchaseConsumableProduct; the server answers with google_iab_purchase_payload and
/// google_iab_purchases_rewarded. Without a store each purchase completes with false.
/// </summary>
public class IAPController : MonoSingleton<IAPController>
{
	public event Action<bool> onPurchaseCompleted;
	public event Action onPurchaseFailedToReward;

	public bool IsBillingSupported { get; private set; }
	public bool IsInited { get; private set; }
	public bool IsLoading { get; private set; }
	public bool IsReadyForUse { get; private set; }

	/// <summary>
	/// No purchase is ever left unconsumed without a store.
	/// </summary>
	public bool HasNotConsumedProducts
	{
		get { return false; }
	}

	public void Init()
	{
		if (IsInited)
		{
			return;
		}
		IsInited = true;
		IsBillingSupported = false;
		RtsDebug.Log("In-app billing is not available in this build");
	}

	/// <summary>
	/// Loads the store's product list (empty here) and then calls back.
	/// </summary>
	public void PrepareForUse(SimpleDelegate callback)
	{
		Init();
		IsLoading = false;
		IsReadyForUse = true;
		if (callback != null)
		{
			callback();
		}
	}

	/// <summary>
	/// No store product is valid; a web build (social_network "iframe") has no store but its page, whose payment box
	/// sells the goods, so there they all stand.
	/// </summary>
	public bool IsValidProduct(string product_id)
	{
		return SharedConfig.social_network == "iframe";
	}

	public void PurchaseConsumableProduct(string product_id)
	{
		RtsDebug.Log("Purchase of '" + product_id + "' refused: in-app billing is not available");
		complete_purchase(false);
	}

	public void ForceConsumeAll()
	{
		RtsDebug.Log("No purchases to consume");
	}

	/// <summary>
	/// The server's payload for a purchase: the store would start paying now, which can't happen.
	/// </summary>
	public void OnRequestPayloadResponse(Hashtable payload)
	{
		complete_purchase(false);
	}

	/// <summary>
	/// The server rewarded these purchases; with no store there is nothing to consume.
	/// </summary>
	public void OnConsumeProductServerResponse(ArrayList rewarded)
	{
		if (rewarded != null && rewarded.Count > 0)
		{
			RtsDebug.LogWarning("Server reports " + rewarded.Count + " rewarded purchases, but no store purchase exists");
		}
	}

	private void complete_purchase(bool success)
	{
		if (onPurchaseCompleted != null)
		{
			onPurchaseCompleted(success);
		}
	}
}
