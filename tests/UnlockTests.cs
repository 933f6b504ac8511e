/*
 * Tests the animal unlock page: opening and closing it from the Animals button, its slides, each
 * animal's detail, buying with and without enough coins, and the unlock popup. Saved values are
 * set with pref commands before the first tap, so the page reads them when it is built.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class UnlockTests : GameTest
{
	private static EasyMobileJoystick Joystick()
	{
		// Finds the Joystick again on each call, so it gives null if the object has gone inactive.
		return Find("Joystick").GetComponent<EasyMobileJoystick>();
	}

	[Fact]
	public void AnimalsTapOpensThePageAndTheNextTapClosesIt()
	{
		// The first tap opens the page, swaps the icon to its pressed sprite, hides the radar,
		// pauses the joystick and turns the reset button off.
		Run("tap Animals");
		Assert.NotNull(Find("AnimalUnlockMenu"));
		Assert.Equal("animals-p", Sprite("icon"));
		Assert.Null(Find("radar"));
		Assert.True(Joystick().pause);
		Assert.False(Find("resetbtn").collider.enabled);

		// The second tap restores the icon, radar and joystick at once, but the page and the
		// disabled reset button stay until somewhere between 0.8 s and 1.05 s.
		Run("tap Animals", "wait 0.8");
		Assert.Equal("animals", Sprite("icon"));
		Assert.NotNull(Find("radar"));
		Assert.False(Joystick().pause);
		Assert.False(Find("resetbtn").collider.enabled);
		Assert.NotNull(Find("AnimalUnlockMenu"));
		Run("wait 0.25");
		Assert.True(Find("resetbtn").collider.enabled);
		Assert.Null(Find("AnimalUnlockMenu"));

		Run("tap Animals");
		// Across the three taps, the MenuTap design event appears exactly once in the log.
		Assert.Single(Regex.Matches(log.ToString(), "Animal::Unlock::MenuTap"));
	}

	[Theory]
	[InlineData(true, 0, false)]
	[InlineData(true, 1, true)]
	[InlineData(false, 0, true)]
	public void TheButtonIsOffOnlyWhileTheTutorialShowsAtLevelZero(bool tutorial, int level, bool enabled)
	{
		// The Animals collider must be off only when an object tagged Tutorial exists and the
		// level is 0, as checked after 66 frames.
		ExperienceManager.currentExpLevel = level;
		if(tutorial)
			new GameObject("Tutorial").tag = "Tutorial";
		Run("wait 1.1");
		Assert.Equal(enabled, Find("Animals").collider.enabled);
	}

	[Fact]
	public void TheSelectionPanelSlidesInAndOutAndTheDescriptionPanelDoesNotSlideIn()
	{
		Run("tap Animals");
		// The selection panel starts at y 1 and is at 0 after 2 s, while the description panel
		// appears at 0 without sliding; on closing, both are partway up after 0.5 s.
		Assert.Equal(1f, Find("AnimalSelectionPanel").transform.position.y);
		Run("wait 2");
		Assert.Equal(0f, Find("AnimalSelectionPanel").transform.position.y, 3);
		Run("tap btnSnake");
		Assert.Equal(0f, Find("AnimalDescriptionPanel").transform.position.y);
		Run("tap Animals", "wait 0.5");
		Assert.InRange(Find("AnimalSelectionPanel").transform.position.y, 0.6f, 0.9f);
		Assert.InRange(Find("AnimalDescriptionPanel").transform.position.y, 0.6f, 0.9f);
	}

	[Fact]
	public void ThePageHidesTheLocksOfAnimalsAlreadyUnlocked()
	{
		// Find gives null for a lock that is either destroyed or inactive, and this test accepts
		// either.
		Run("pref isLionUnlock 1", "pref isRhinoUnlock 1", "tap Animals");
		Assert.Null(Find("lionLock"));
		Assert.Null(Find("rhinoLock"));
		Assert.NotNull(Find("snakeLock"));
		Assert.NotNull(Find("elephantLock"));
	}

	/// <summary>
	/// The columns are the button's animal, the expected portrait sprite (its casing differs per
	/// animal), the filled bar count, the price label and the required level.
	/// </summary>
	[Theory]
	[InlineData("Snake", "snake", 4, "1000", 3)]
	[InlineData("Lion", "lion", 5, "1200", 6)]
	[InlineData("Rhino", "Rhino", 6, "1500", 12)]
	[InlineData("Elephant", "Elephant", 7, "2000", 10)]
	public void ChoosingAnAnimalShowsItsDetail(string animal, string portrait, int health, string price, int level)
	{
		Run("tap Animals", "tap btn" + animal);
		// Lists the arrows still found, in page order, and expects only the chosen animal's.
		Assert.Equal(new[] { "arrow" + animal }, new[] { "Snake", "Lion", "Rhino", "Elephant" }.Select(a => "arrow" + a).Where(a => Find(a) != null));
		Assert.Equal(portrait, Sprite("portrait"));
		for(int i = 1; i <= 8; i++)
		{
			// Bars up to the health value are filled: for Lion, health 5 makes bars 1 to 5
			// red-enable and green-enable, and bars 6 to 8 disable-bar.
			Assert.Equal(i <= health ? "red-enable" : "disable-bar", Sprite("health_bar" + i));
			Assert.Equal(i <= health ? "green-enable" : "disable-bar", Sprite("attack_bar" + i));
		}
		Assert.Equal(price, Label("price"));
		Assert.Equal("Require level " + level + " to unlock", Label("unlockDescription"));
		Assert.NotNull(Find("btnPurchase"));
		Assert.NotNull(Find("lock"));
		Assert.NotNull(Find("coins"));
	}

	[Theory]
	[InlineData("Snake", "Lion")]
	[InlineData("Lion", "Snake")]
	[InlineData("Rhino", "Snake")]
	[InlineData("Elephant", "Snake")]
	public void ChoosingAnOwnedAnimalClearsThePurchase(string owned, string other)
	{
		// Another animal is chosen before the owned one, so the purchase parts are shown first and
		// must then be cleared.
		Run("pref is" + owned + "Unlock 1", "tap Animals", "tap btn" + other, "tap btn" + owned);
		Assert.Null(Find("btnPurchase"));
		Assert.Equal("", Label("price"));
		Assert.Equal("", Label("unlockDescription"));
		Assert.Null(Find("lock"));
		Assert.Null(Find("coins"));
	}

	[Theory]
	[InlineData("Snake", 1000)]
	[InlineData("Lion", 1200)]
	[InlineData("Rhino", 1500)]
	[InlineData("Elephant", 2000)]
	public void BuyingWithEnoughCoinsUnlocksTheAnimal(string animal, int price)
	{
		// Coins are the price plus 300, so exactly 300 must remain; remainingUnlockAnimal drops
		// from 4 to 3, and the level label shows it.
		Run("pref totalCoins " + (price + 300), "tap Animals", "tap btn" + animal, "tap btnPurchase");
		Assert.Equal(300, UserPrefs.totalCoins);
		Assert.Equal(3, UserPrefs.remainingUnlockAnimal);
		Assert.Equal(1, PlayerPrefs.GetInt("is" + animal + "Unlock"));
		Assert.Equal("3", Label("LevelNumber"));
		Assert.Null(Find("AnimalUnlockMenu"));
		Assert.Contains("Animal::Unlock::" + animal, log.ToString());
		Assert.NotNull(Find("LevelAnimalUnlock"));
		Assert.NotNull(Find(animal));
	}

	[Theory]
	[InlineData("Snake")]
	[InlineData("Lion")]
	[InlineData("Rhino")]
	[InlineData("Elephant")]
	public void BuyingWithoutEnoughCoinsAsksTheStoreForACoinPack(string animal)
	{
		// 300 coins is short of every price, so nothing is spent or unlocked, and the store stub
		// logs the coin pack request.
		Run("pref totalCoins 300", "tap Animals", "tap btn" + animal, "tap btnPurchase");
		Assert.Equal(300, UserPrefs.totalCoins);
		Assert.Equal(4, UserPrefs.remainingUnlockAnimal);
		Assert.Contains("Store: com.brilaro.wildbear.coins2500 asked, unpaid", log.ToString());
		Assert.NotNull(Find("AnimalUnlockMenu"));
		Assert.Null(Find(animal));
	}

	[Fact]
	public void ThePopupFadesInThenOutAndGoes()
	{
		Run("pref totalCoins 1000", "tap Animals", "tap btnSnake", "tap btnPurchase");
		UIPanel panel = Find("LevelAnimalUnlock").GetComponent<UIPanel>();
		Assert.Equal("Snake unlocked", Label("AnimalLabel"));
		// After the purchase tap's single frame, the popup has only begun to fade in.
		Assert.InRange(panel.alpha, 0.078f, 0.09f);
		Run("wait 0.5");
		Assert.True(panel.alpha >= 1f);
		Run("wait 1.1");
		// By 1.6 s the fade out has begun, and by 2.1 s the popup is gone.
		Assert.InRange(panel.alpha, 0f, 0.9f);
		Assert.NotNull(Find("LevelAnimalUnlock"));
		Run("wait 0.5");
		Assert.Null(Find("LevelAnimalUnlock"));
	}

	[Fact]
	public void AfterAPurchaseTheNextAnimalsTapBringsTheGameBack()
	{
		// After the purchase has closed the page, the next Animals tap and 1 s of frames must
		// restore the icon, radar, joystick and reset button.
		Run("pref totalCoins 1000", "tap Animals", "tap btnSnake", "tap btnPurchase", "tap Animals", "wait 1");
		Assert.Equal("animals", Sprite("icon"));
		Assert.NotNull(Find("radar"));
		Assert.False(Joystick().pause);
		Assert.True(Find("resetbtn").collider.enabled);
	}
}
