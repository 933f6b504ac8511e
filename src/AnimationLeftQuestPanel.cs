/*
 * Shows Panel at start, then 4.5 seconds later hides it, opens the tutorial menu if the tutorial
 * is unfinished and none exists, and destroys QuestDetailMenu.
 */
using UnityEngine;

public class AnimationLeftQuestPanel : MonoBehaviour 
{
	public GameObject Panel;
	private	bool isActive;

	void Start () 
	{
		Panel.SetActive(true);
		isActive = false;
		Invoke("HidePanel",4.5f);
	}
	
	// Update is called once per frame
	void Update () {
	

	}
	
	private void HidePanel()
	{
		Panel.SetActive(false);
		if(!UserPrefs.TutorialComplete && GameObject.FindGameObjectWithTag("TutorialMenu") == null)
			Instantiate(Resources.Load("Menus/TutorialMenu"));

		Destroy (GameObject.FindGameObjectWithTag("QuestDetailMenu"));
	}


}
