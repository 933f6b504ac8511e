// Stand-in for the app store: a purchase is written to the log and answered unpaid; no coins are
// added.
using UnityEngine;

public class GameManager : MonoBehaviour
{
	public void PurchasePackage(string productId)
	{
		Debug.Log("Store: " + productId + " asked, unpaid");
	}
}
