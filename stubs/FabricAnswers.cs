// Stand-in for Fabric Answers (analytics events): prints what would be logged.
using System.Collections.Generic;
using UnityEngine;

namespace Fabric.Answers
{
	/// <summary>
	/// Only prints each event, where Fabric Answers sends it to its analytics service.
	/// </summary>
	public static class Answers
	{
		public static void LogCustom(string name, Dictionary<string, object> attributes = null)
		{
			string text = "[Analytics] Answers custom event: " + name;
			if (attributes != null)
			{
				foreach (KeyValuePair<string, object> attribute in attributes)
				{
					text += " " + attribute.Key + "=" + attribute.Value;
				}
			}
			Debug.Log(text);
		}

		public static void LogPurchase(decimal price, string currency, bool success, string productId)
		{
			Debug.Log("[Analytics] Answers purchase: " + productId + " " + price + " " + currency + " success=" + success);
		}
	}
}
