using UnityEngine;

/// <summary>
/// Listens to the click event of unlock button attached with the animal 
/// </summary>
public class AnimalUnlockMenu : MonoBehaviour 
{
	public GameObject AnimalUnlock;
	private GameObject radar;
	private GameObject tutorial;

	private EasyMobileJoystick joyStick; 

	// Use this for initialization
	void Start () 
	{
		// Tutorial state is read once, 1 s after start. Nothing here re-enables the button when
		// the tutorial later closes.
		Invoke("turnTutorial",1f);
		joyStick = GameObject.FindGameObjectWithTag("Joystick").GetComponent<EasyMobileJoystick>();
		radar = GameObject.FindGameObjectWithTag("radar");
	}

	//activate button if tutorial is finished
	private void turnTutorial()
	{
		tutorial = GameObject.FindGameObjectWithTag("Tutorial");
		// The button is disabled only while a Tutorial object exists and the experience level is
		// 0.
		if(tutorial && ExperienceManager.currentExpLevel == 0)
		{
			gameObject.GetComponent<BoxCollider>().enabled = false;
		}
		else
		{
			gameObject.GetComponent<BoxCollider>().enabled = true;
		}
	}	
	
	// Update is called once per frame
	void Update () 
	{	
	}

	//toggle the animal unlock page
	void OnClick()
	{

		// The static flag limits the design event to the first tap while the flag stays set.
		if(!Constants.isAnimalUnlockPress)
		{
			Constants.isAnimalUnlockPress = true;
			SingeltonBase<GAManager>.Instance.LogDesignEvent("Animal::Unlock::MenuTap");
		}
		if(AnimalUnlock.GetComponentInChildren<UISprite>().spriteName.Equals("animals"))
		{	
			if(GameObject.FindGameObjectWithTag("LevelAnimalUnlock") != null)
			{
				Destroy (GameObject.FindGameObjectWithTag("LevelAnimalUnlock"));
			}
			// Prevents spawning a second page while one is already open.
			if(GameObject.FindGameObjectWithTag("AnimalUnlockMenu") == null)
			{	
				AnimalUnlock.GetComponentInChildren<UISprite>().spriteName = "animals-p";
				Instantiate(Resources.Load ("SubMenus/AnimalUnlockMenu"));
				radar.SetActive(false);
				joyStick.pause = true;
				GameObject.FindGameObjectWithTag("resetbtn").collider.enabled = false;
			}
		
		}
		else
		{
			AnimalUnlock.GetComponentInChildren<UISprite>().spriteName = "animals";
			// After a purchase the page is already gone, and this tap only brings the game back.
			if(GameObject.Find("AnimalSelectionPanel") != null)
			{
				GameObject.Find("AnimalSelectionPanel").GetComponent<AnimationDown>().CloseAnimate();
			}
			if(GameObject.Find("AnimalDescriptionPanel") != null)
			{
				GameObject.Find("AnimalDescriptionPanel").GetComponent<AnimationDown>().CloseAnimate();
			}
			// The 1 s delay lets the 2 s CloseAnimate slide run before the page is removed. The
			// reset button comes back at 0.9 s.
			Destroy (GameObject.FindGameObjectWithTag("AnimalUnlockMenu"),1f);
			radar.SetActive(true);
			Resources.UnloadUnusedAssets();
			joyStick.pause = false;
			Invoke("enablePauseButton",0.9f);
		}
	}

	private void enablePauseButton()
	{
		GameObject.FindGameObjectWithTag("resetbtn").collider.enabled = true;
	}
}
