// Stand-in for the Android in-app billing plug-in (AndroidInAppPurchaseManager, BillingResult,
// GooglePurchaseTemplate, the inventory). It answers unpaid: setup and the product list succeed,
// a purchase fails as not paid, nothing is owned. Results come on the next frame.
using System;
using System.Collections.Generic;
using UnityEngine;

public class GooglePurchaseTemplate {
	public string SKU;
}

public class BillingResult {
	public bool isSuccess;
	public string message;
	public GooglePurchaseTemplate purchase;

	public BillingResult (bool isSuccess, string message, string sku = null) {
		this.isSuccess = isSuccess;
		this.message = message;
		if (sku != null) purchase = new GooglePurchaseTemplate { SKU = sku };
	}
}

public class AndroidInventory {
	public readonly List<string> purchased = new List<string> ();
	public bool IsProductPurchased (string sku) { return purchased.Contains (sku); }
}

public class AndroidInAppPurchaseManager {
	public static event Action<BillingResult> ActionBillingSetupFinished;
	public static event Action<BillingResult> ActionRetrieveProducsFinished;
	public static event Action<BillingResult> ActionProductPurchased;
	public static event Action<BillingResult> ActionProductConsumed;

	// Only tests set this: while true a purchase goes through as if paid. Nothing else may set it.
	public static bool TestPurchasesSucceed = false;

	static AndroidInAppPurchaseManager current;
	public static AndroidInAppPurchaseManager instance {
		get { return current ?? (current = new AndroidInAppPurchaseManager ()); }
	}

	public readonly AndroidInventory inventory = new AndroidInventory ();

	public void addProduct (string sku) { }

	public void loadStore (string publicKey) {
		EngineHost.NextFrame (() => ActionBillingSetupFinished?.Invoke (new BillingResult (true, "Setup successful")));
	}

	public void retrieveProducDetails () {
		EngineHost.NextFrame (() => ActionRetrieveProducsFinished?.Invoke (new BillingResult (true, "Inventory loaded")));
	}

	public void purchase (string sku) {
		EngineHost.NextFrame (() => {
			if (!TestPurchasesSucceed) {
				ActionProductPurchased?.Invoke (new BillingResult (false, "Not paid", sku));
				return;
			}
			inventory.purchased.Add (sku);
			ActionProductPurchased?.Invoke (new BillingResult (true, "Purchased", sku));
		});
	}

	public void consume (string sku) {
		EngineHost.NextFrame (() => {
			bool owned = inventory.purchased.Remove (sku);
			ActionProductConsumed?.Invoke (new BillingResult (owned, owned ? "Consumed" : "Item not owned", sku));
		});
	}
}
