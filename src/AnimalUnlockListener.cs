/*
 * Runs the animal unlock page: each animal button and the purchase button carry this listener, and
 * OnClick dispatches on the object's name. Selecting an animal stores its id in
 * Constants.currentUnlockAnimalId, shows the detail panel through ShowDetail and moves the arrow
 * with DisplayArrow. The purchase button then reads that shared id in UnlockAnimal, which either
 * spends coins, saves, closes the page and activates the animal through the manager, or, when
 * coins are short, asks GameManager to buy a coin package sized to the shortfall. Prices must stay
 * in step across UnlockAnimal, CheckForPackageReq and ShowDetail: 1 lion 1200, 2 elephant 2000, 3
 * rhino 1500, 4 snake 1000.
 */
using UnityEngine;

public class AnimalUnlockListener : MonoBehaviour
{
	/// <summary>
	/// Found in Start through the Manager tag; UnlockAnimal calls its Activate method for the
	/// bought animal.
	/// </summary>
	private AnimalUnlockManger ani;
	/// <summary>
	/// Label found by the LevelNumber tag; after each purchase it is set to the new
	/// UserPrefs.remainingUnlockAnimal count.
	/// </summary>
	private UILabel levelNumber;
	public GameObject showSprites;
	public GameObject unlockButton;
	public UILabel priceLabel;
	public UILabel unlockDescriptionLabel;
	public GameObject lockedSprite;
	public GameObject coinsSprite;
	/// <summary>
	/// Indexed by button order (0 snake, 1 lion, 2 rhino, 3 elephant), not by animal id, so arrow
	/// index and animal id differ for every animal.
	/// </summary>
	public GameObject[] arrows;


	/// <summary>
	/// Lock overlays in the main menu; they are hidden in Start and in ShowDetail once the matching
	/// UserPrefs flag is set, and nothing here shows them again.
	/// </summary>
	public GameObject lionLockedSprite;
	public GameObject elephantLockedSprite;
	public GameObject rhinoLockedSprite;
	public GameObject snakeLockedSprite;

	public GameObject descriptionPanel;
	/// <summary>
	/// Found by the name "Animals" and must carry an AnimalUnlockMenu component, or the sprite
	/// change after a purchase throws.
	/// </summary>
	private GameObject AnimalButton;


	void Start()
	{
		// All three lookups need their objects present and active when Start runs, otherwise Find
		// returns null and the following GetComponent call throws.
		AnimalButton = GameObject.Find ("Animals");
		levelNumber = GameObject.FindWithTag ("LevelNumber").GetComponent<UILabel>();
		ani = GameObject.FindGameObjectWithTag ("Manager").GetComponent<AnimalUnlockManger>();
		showUnlockSprites();
	}

	//if animal is already unlock show the unlock sprites in main menu
	private void showUnlockSprites()
	{
		if(UserPrefs.isLionUnlock)
		{
			lionLockedSprite.SetActive(false);
		}
		if(UserPrefs.isElephantUnlock)
		{
			elephantLockedSprite.SetActive(false);
		}
		if(UserPrefs.isSnakeUnlock)
		{
			snakeLockedSprite.SetActive(false);
		}
		if(UserPrefs.isRhinoUnlock)
		{
			rhinoLockedSprite.SetActive(false);
		}
	}

	//check for remaining coins and display the respective package according to the remaining coins
	private void CheckForPackageReq()
	{
		// Works on the shortfall, price minus totalCoins, and picks the first tier whose threshold
		// (2500, 8000, 11000, 23500) covers it, else the largest package. Example: lion costs 1200
		// and the player holds 300, so 1200 - 300 = 900 <= 2500 and the first package is
		// requested. Only reached from UnlockAnimal when coins are below the price, so the
		// shortfall is positive.
		switch (Constants.currentUnlockAnimalId)
		{
		case 1:
			if(1200 - UserPrefs.totalCoins <= 2500)
				SingeltonBase<GameManager>.Instance.PurchasePackage("com.brilaro.wildbear.coins2500");
			else if(1200 - UserPrefs.totalCoins <= 8000)
				SingeltonBase<GameManager>.Instance.PurchasePackage("com.brilaro.wildbear.coins8000");
			else if(1200 - UserPrefs.totalCoins <= 11000)
				SingeltonBase<GameManager>.Instance.PurchasePackage("com.brilaro.wildbear.coins11000");
			else if(1200 - UserPrefs.totalCoins <= 23500)
				SingeltonBase<GameManager>.Instance.PurchasePackage("com.brilaro.wildbear.coins23500");
			else
				SingeltonBase<GameManager>.Instance.PurchasePackage("com.brilaro.wildbear.coins40000");
			break;
		case 2:
			if(2000 - UserPrefs.totalCoins <= 2500)
				SingeltonBase<GameManager>.Instance.PurchasePackage("com.brilaro.wildbear.coins2500");
			else if(2000 - UserPrefs.totalCoins <= 8000)
				SingeltonBase<GameManager>.Instance.PurchasePackage("com.brilaro.wildbear.coins8000");
			else if(2000 - UserPrefs.totalCoins <= 11000)
				SingeltonBase<GameManager>.Instance.PurchasePackage("com.brilaro.wildbear.coins11000");
			else if(2000 - UserPrefs.totalCoins <= 23500)
				SingeltonBase<GameManager>.Instance.PurchasePackage("com.brilaro.wildbear.coins23500");
			else
				SingeltonBase<GameManager>.Instance.PurchasePackage("com.brilaro.wildbear.coins40000");
			break;
		case 3:
			if(1500 - UserPrefs.totalCoins <= 2500)
				SingeltonBase<GameManager>.Instance.PurchasePackage("com.brilaro.wildbear.coins2500");
			else if(1500 - UserPrefs.totalCoins <= 8000)
				SingeltonBase<GameManager>.Instance.PurchasePackage("com.brilaro.wildbear.coins8000");
			else if(1500 - UserPrefs.totalCoins <= 11000)
				SingeltonBase<GameManager>.Instance.PurchasePackage("com.brilaro.wildbear.coins11000");
			else if(1500 - UserPrefs.totalCoins <= 23500)
				SingeltonBase<GameManager>.Instance.PurchasePackage("com.brilaro.wildbear.coins23500");
			else
				SingeltonBase<GameManager>.Instance.PurchasePackage("com.brilaro.wildbear.coins40000");
			break;
		case 4:
			if(1000 - UserPrefs.totalCoins <= 2500)
				SingeltonBase<GameManager>.Instance.PurchasePackage("com.brilaro.wildbear.coins2500");
			else if(1000 - UserPrefs.totalCoins <= 8000)
				SingeltonBase<GameManager>.Instance.PurchasePackage("com.brilaro.wildbear.coins8000");
			else if(1000 - UserPrefs.totalCoins <= 11000)
				SingeltonBase<GameManager>.Instance.PurchasePackage("com.brilaro.wildbear.coins11000");
			else if(1000 - UserPrefs.totalCoins <= 23500)
				SingeltonBase<GameManager>.Instance.PurchasePackage("com.brilaro.wildbear.coins23500");
			else
				SingeltonBase<GameManager>.Instance.PurchasePackage("com.brilaro.wildbear.coins40000");
			break;

		}
	}

	private void Close()
	{
		// Unity defers Destroy to the end of the frame, so the code after Close() in UnlockAnimal
		// still runs on this listener.
		Destroy (GameObject.FindGameObjectWithTag ("AnimalUnlockMenu"));
	}

	/// <summary>
	/// Called only from the purchase button with the id an animal button stored; an id outside 1 to
	/// 4 does nothing.
	/// </summary>
	private void UnlockAnimal(int id)
	{
		switch (id) {
		case 1:
			// The coin total is the only gate; the level requirement shown by ShowDetail is never
			// checked here.
			if(UserPrefs.totalCoins >= 1200)
			{
				UserPrefs.totalCoins -= 1200;
				// Coins and the remaining count change together and are saved before any UI
				// update, so both persist even if a later step throws.
				UserPrefs.remainingUnlockAnimal--;
				UserPrefs.Save ();
				levelNumber.text = UserPrefs.remainingUnlockAnimal.ToString ();
				// AnimalUnlockMenu.OnClick branches on this sprite name, so the next tap on the
				// menu button runs its closing branch, which brings the radar, the joystick and the
				// reset button back.
				AnimalButton.gameObject.GetComponent<AnimalUnlockMenu>().AnimalUnlock.GetComponentInChildren<UISprite>().spriteName = "animals-p";
				Close();
				// The celebration popup and analytics event fire only the first time; the flag is
				// set again after ActivateLion so it ends true on both paths.
				if(!UserPrefs.isLionUnlock)
				{
					SingeltonBase<GAManager>.Instance.LogDesignEvent("Animal::Unlock::Lion");
					Instantiate(Resources.Load ("SubMenus/LevelAnimalUnlock"));
					UserPrefs.isLionUnlock = true;
				}
				
				// Runs on every successful purchase, whether or not the animal was already
				// unlocked.
				ani.ActivateLion();
				UserPrefs.isLionUnlock = true;
			}
			else
			{
				// Nothing is deducted here; the player is sent to a coin package instead.
				CheckForPackageReq();
			}
			break;
		case 2:
			if(UserPrefs.totalCoins >= 2000)
			{
				UserPrefs.totalCoins -= 2000;
				UserPrefs.remainingUnlockAnimal--;
				UserPrefs.Save();
				levelNumber.text = UserPrefs.remainingUnlockAnimal.ToString ();
				AnimalButton.gameObject.GetComponent<AnimalUnlockMenu>().AnimalUnlock.GetComponentInChildren<UISprite>().spriteName = "animals-p";
				Close();
				if(!UserPrefs.isElephantUnlock)
				{
					SingeltonBase<GAManager>.Instance.LogDesignEvent("Animal::Unlock::Elephant");
					Instantiate(Resources.Load ("SubMenus/LevelAnimalUnlock"));
					UserPrefs.isElephantUnlock = true;
				}
				
				ani.ActivateElephant();
				UserPrefs.isElephantUnlock = true;
			}
			else
			{
				CheckForPackageReq();
			}
			break;
		case 3:
			if(UserPrefs.totalCoins >= 1500)
			{
				UserPrefs.totalCoins -= 1500;
				UserPrefs.remainingUnlockAnimal--;
				UserPrefs.Save();			
				levelNumber.text = UserPrefs.remainingUnlockAnimal.ToString ();
				AnimalButton.gameObject.GetComponent<AnimalUnlockMenu>().AnimalUnlock.GetComponentInChildren<UISprite>().spriteName = "animals-p";
				Close();
				if(!UserPrefs.isRhinoUnlock)
				{
					SingeltonBase<GAManager>.Instance.LogDesignEvent("Animal::Unlock::Rhino");
					Instantiate(Resources.Load ("SubMenus/LevelAnimalUnlock"));
					UserPrefs.isRhinoUnlock = true;
				}
				
				ani.ActivateRhino();
				UserPrefs.isRhinoUnlock = true;
			}
			else
			{
				CheckForPackageReq();
			}
			break;
		case 4:
			if(UserPrefs.totalCoins >= 1000)
			{
				UserPrefs.totalCoins -= 1000;
				UserPrefs.remainingUnlockAnimal--;
				UserPrefs.Save();				
				levelNumber.text = UserPrefs.remainingUnlockAnimal.ToString ();
				AnimalButton.gameObject.GetComponent<AnimalUnlockMenu>().AnimalUnlock.GetComponentInChildren<UISprite>().spriteName = "animals-p";
				Close();
				if(!UserPrefs.isSnakeUnlock)
				{
					SingeltonBase<GAManager>.Instance.LogDesignEvent("Animal::Unlock::Snake");
					Instantiate(Resources.Load ("SubMenus/LevelAnimalUnlock"));
					UserPrefs.isSnakeUnlock = true;
				}
				ani.ActivateSnake();
				UserPrefs.isSnakeUnlock = true;
			}
			else
			{
				CheckForPackageReq();
			}
			break;
		}
	}

	/// <summary>
	/// Turns on only arrows[x] and turns every other arrow off; an x outside the array hides them
	/// all.
	/// </summary>
	private void DisplayArrow(int x)
	{
		for (int i = 0; i < arrows.Length; i++) {
			if(i == x)
			{
				arrows[i].SetActive(true);
			}
			else
			{
				arrows[i].SetActive(false);
			}
		}
	}

	//handle all the clicks of the unlock page
	private void OnClick()
	{
		// Shown on every click, including the purchase button's.
		descriptionPanel.SetActive (true);

		// One method serves several buttons, so these names must match the scene objects exactly;
		// any other name only opens the description panel.
		if (gameObject.name.Equals ("btnSnake")) {
			DisplayArrow(0);
			// Stored in a static field because the purchase button is a separate listener instance
			// and reads the id from there.
			Constants.currentUnlockAnimalId = 4;
			ShowDetail(4);
		}
		else if (gameObject.name.Equals ("btnLion")) {
			DisplayArrow(1);
			Constants.currentUnlockAnimalId = 1;
			ShowDetail(1);
		}
		else if (gameObject.name.Equals ("btnRhino")) {
			DisplayArrow(2);
			Constants.currentUnlockAnimalId = 3;
			ShowDetail(3);
		}
		else if (gameObject.name.Equals ("btnElephant")) {
			DisplayArrow(3);
			Constants.currentUnlockAnimalId = 2;
			ShowDetail(2);
		}

		// A separate if rather than another else branch; the purchase uses whichever animal was
		// selected last.
		if(gameObject.name.Equals ("btnPurchase"))
		{
			UnlockAnimal(Constants.currentUnlockAnimalId);
		}

	}

	//shows the respective animal detail acc to the button clicked
	private void ShowDetail(int  id)
	{
		// Fills the shared description panel: the portrait sprite, eight health and eight attack
		// bars, and the price block or its hidden state.
		switch (id) {
		case 1:
			showSprites.GetComponentInChildren<UISprite>().spriteName = "lion";
			// Both rows light the same number of bars. Example: if Constants.lionUnlockHealth is
			// 5, bars 1 to 5 become red and green enabled and bars 6 to 8 become disable-bar.
			for (int i = 1; i <= 8; i++) {
				if(i <= Constants.lionUnlockHealth)
				{
					string s = "health_bar" + i.ToString();
					// GameObject.Find returns only active objects by name, so all sixteen bars
					// must be active in the scene.
					GameObject g = GameObject.Find(s);
					g.GetComponentInChildren<UISprite>().spriteName = "red-enable";
					s = "attack_bar" + i.ToString();
					g = GameObject.Find(s);
					g.GetComponentInChildren<UISprite>().spriteName = "green-enable";
				}
				else
				{
					string s = "health_bar" + i.ToString();
					GameObject g = GameObject.Find(s);
					g.GetComponentInChildren<UISprite>().spriteName = "disable-bar";
					s = "attack_bar" + i.ToString();
					g = GameObject.Find(s);
					g.GetComponentInChildren<UISprite>().spriteName = "disable-bar";	
				}
			}
			// An unlocked animal shows no unlock button, price or lock icons, and its main menu
			// overlay is hidden too.
			if(UserPrefs.isLionUnlock)
			{
				lionLockedSprite.SetActive(false);
				unlockButton.SetActive(false);
				priceLabel.text = string.Empty;
				unlockDescriptionLabel.text = string.Empty;
				lockedSprite.SetActive(false);
				coinsSprite.SetActive(false);
			}
			else
			{
				unlockButton.SetActive(true);
				priceLabel.text = 1200.ToString();
				// Display text only; unlocking depends on coins alone.
				unlockDescriptionLabel.text = "Require level 6 to unlock";
				lockedSprite.SetActive(true);
				coinsSprite.SetActive(true);
			}
			break;
		case 2:
			showSprites.GetComponentInChildren<UISprite>().spriteName = "Elephant";
			for (int i = 1; i <= 8; i++) {
				if(i <= Constants.elephantUnlockHealth)
				{
					string s = "health_bar" + i.ToString();
					GameObject g = GameObject.Find(s);
					g.GetComponentInChildren<UISprite>().spriteName = "red-enable";
					s = "attack_bar" + i.ToString();
					g = GameObject.Find(s);
					g.GetComponentInChildren<UISprite>().spriteName = "green-enable";
				}
				else
				{
					string s = "health_bar" + i.ToString();
					GameObject g = GameObject.Find(s);
					g.GetComponentInChildren<UISprite>().spriteName = "disable-bar";
					s = "attack_bar" + i.ToString();
					g = GameObject.Find(s);
					g.GetComponentInChildren<UISprite>().spriteName = "disable-bar";	
				}
			}
			if(UserPrefs.isElephantUnlock)
			{
				elephantLockedSprite.SetActive(false);
				unlockButton.SetActive(false);
				priceLabel.text = string.Empty;
				unlockDescriptionLabel.text = string.Empty;
				lockedSprite.SetActive(false);
				coinsSprite.SetActive(false);
			}
			else
			{
				unlockButton.SetActive(true);
				priceLabel.text = 2000.ToString();
				unlockDescriptionLabel.text = "Require level 10 to unlock";
				lockedSprite.SetActive(true);
				coinsSprite.SetActive(true);
			}
			break;
		case 3:
			showSprites.GetComponentInChildren<UISprite>().spriteName = "Rhino";
			for (int i = 1; i <= 8; i++) {
				if(i <= Constants.rhinoUnlockHealth)
				{
					string s = "health_bar" + i.ToString();
					GameObject g = GameObject.Find(s);
					g.GetComponentInChildren<UISprite>().spriteName = "red-enable";
					s = "attack_bar" + i.ToString();
					g = GameObject.Find(s);
					g.GetComponentInChildren<UISprite>().spriteName = "green-enable";
				}
				else
				{
					string s = "health_bar" + i.ToString();
					GameObject g = GameObject.Find(s);
					g.GetComponentInChildren<UISprite>().spriteName = "disable-bar";
					s = "attack_bar" + i.ToString();
					g = GameObject.Find(s);
					g.GetComponentInChildren<UISprite>().spriteName = "disable-bar";	
				}
			}
			if(UserPrefs.isRhinoUnlock)
			{
				rhinoLockedSprite.SetActive(false);
				unlockButton.SetActive(false);
				priceLabel.text = string.Empty;
				unlockDescriptionLabel.text = string.Empty;
				lockedSprite.SetActive(false);
				coinsSprite.SetActive(false);
			}
			else
			{
				unlockButton.SetActive(true);
				priceLabel.text = 1500.ToString();
				unlockDescriptionLabel.text = "Require level 12 to unlock";
				lockedSprite.SetActive(true);
				coinsSprite.SetActive(true);
			}
			break;
		case 4:
			showSprites.GetComponentInChildren<UISprite>().spriteName = "snake";
			for (int i = 1; i <= 8; i++) {
				if(i <= Constants.snakeUnlockHealth)
				{
					string s = "health_bar" + i.ToString();
					GameObject g = GameObject.Find(s);
					g.GetComponentInChildren<UISprite>().spriteName = "red-enable";
					s = "attack_bar" + i.ToString();
					g = GameObject.Find(s);
					g.GetComponentInChildren<UISprite>().spriteName = "green-enable";
				}
				else
				{
					string s = "health_bar" + i.ToString();
					GameObject g = GameObject.Find(s);
					g.GetComponentInChildren<UISprite>().spriteName = "disable-bar";
					s = "attack_bar" + i.ToString();
					g = GameObject.Find(s);
					g.GetComponentInChildren<UISprite>().spriteName = "disable-bar";	
				}
			}
			if(UserPrefs.isSnakeUnlock)
			{
				snakeLockedSprite.SetActive(false);
				unlockButton.SetActive(false);
				priceLabel.text = string.Empty;
				unlockDescriptionLabel.text = string.Empty;
				lockedSprite.SetActive(false);
				coinsSprite.SetActive(false);
			}
			else
			{
				unlockButton.SetActive(true);
				priceLabel.text = 1000.ToString();
				unlockDescriptionLabel.text = "Require level 3 to unlock";
				lockedSprite.SetActive(true);
				coinsSprite.SetActive(true);
			}
			break;
		}
	}
}
