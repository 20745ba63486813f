// Stand-in for the in-app store (Unity IAP purchaser): no store answers here.
using System.Collections.Generic;
using UnityEngine;

public class ProductMetadata
{
	public decimal localizedPrice;
	public string isoCurrencyCode;
}

public class Product
{
	public ProductMetadata metadata;
}

public class Purchaser : MonoBehaviour
{
	private static Purchaser _instance;

	// Empty: no store answered with its products and prices.
	public Dictionary<string, Product> productsDict = new Dictionary<string, Product>();

	// Only tests set this: the store then pays for what is bought.
	public bool paysForTest = false;

	public static Purchaser Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<Purchaser>();
			}
			return _instance;
		}
	}

	void Awake()
	{
		_instance = this;
	}

	public void BuyProductID(int index)
	{
		string productId = AdsManager.Instance.productIds[index].id;
		Debug.Log("[Store] Buy " + productId);
		if (paysForTest)
		{
			Debug.Log("[Store] Paid: " + productId);
			AdsManager.Instance.PurchaseSuccess(productId);
		}
		else
		{
			Debug.Log("[Store] Purchase not made: no store answers here (" + productId + ")");
		}
	}
}
