/*
 * Shows an unlock message chosen by Constants.currentUnlockAnimalId, fades the panel in from a low
 * alpha, then schedules a proportional fade-out and destroys the object tagged LevelAnimalUnlock
 * after 1.5 seconds.
 */
using UnityEngine;

public class AnimalUnlockFade : MonoBehaviour {
	
	public UILabel Animal;
	private bool fadeOutStart;
	
	void Start ()
	{
		fadeOutStart = false;
		switch (Constants.currentUnlockAnimalId)
		{
		case 1:
			Animal.text = "Lion unlocked";
			break;
		case 2:
			Animal.text = "Elephant unlocked.";
			break;
		case 3:
			Animal.text = "Rhino unlocked";
			break;
		case 4:
			Animal.text = "Snake unlocked";
			break;
		}
		// The starting alpha must be above zero because the fade-in grows in proportion to alpha,
		// so zero would never rise.
		gameObject.GetComponent<UIPanel>().alpha = 0.078f;
	}
	
	void Close ()
	{
		if (this.gameObject.GetComponent<UIPanel>().alpha > 0.0f)
		{
			this.gameObject.GetComponent<UIPanel>().alpha -= this.gameObject.GetComponent<UIPanel>().alpha * (Time.deltaTime * 6);
		}
	}
	void Update ()
	{
		if (gameObject.GetComponent<UIPanel>().alpha < 1.0f && !fadeOutStart){
			// Each frame multiplies alpha by about (1 + 6·deltaTime): at 60 fps that is 1.1 per
			// frame, so 0.078 reaches 1 in about 27 frames.
			gameObject.GetComponent<UIPanel>().alpha += gameObject.GetComponent<UIPanel>().alpha * (Time.deltaTime * 6);}
		else
		{
			fadeOutStart = true;
			Invoke("Close", 1.0f);			
			Destroy(GameObject.FindGameObjectWithTag("LevelAnimalUnlock"), 1.5f);
		}
	}
}
