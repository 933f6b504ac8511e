/*
 * Handles the tutorial's okay tap: logs it, enables the night effect, resumes the game, shows the
 * swipe UI and destroys the tutorial. setSwipePanel must run before any click.
 */
using UnityEngine;

//destroys swipe panel after finishing the tutorial.
public class CancelTutorial : MonoBehaviour
{

	private GameObject swipePanel;

	void Start () 
	{
	
	}
	
	private void OnClick()
	{
		SingeltonBase<GAManager>.Instance.LogDesignEvent("Tutorial::Controls::Okay");
		GameObject.FindGameObjectWithTag("DayNightManager").GetComponent<DayNightController>().EnableNightEffect();
		GameObject tutMenu = GameObject.FindGameObjectWithTag("Tutorial");
		tutMenu.GetComponent<PauseResume>().resumeGame();
		swipePanel.GetComponent<DestroySwipeUI>().showSwipeUI();
		Destroy (tutMenu);

	}

	public void setSwipePanel(GameObject panel)
	{
		swipePanel = panel;
	}


}
