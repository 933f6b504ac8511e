using UnityEngine;

//the swipe hint of the tutorial menu, shown when the tutorial is done and removed a few seconds later
public class DestroySwipeUI : MonoBehaviour
{
	void Start()
	{
		GameObject.FindGameObjectWithTag("Tutorial").GetComponentInChildren<CancelTutorial>().setSwipePanel(gameObject);
		gameObject.SetActive(false);
	}

	public void showSwipeUI()
	{
		gameObject.SetActive(true);
		Destroy(gameObject, 3f);
	}
}
