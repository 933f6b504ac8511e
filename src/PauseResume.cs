using UnityEngine;

//pauses the game while the tutorial shows
public class PauseResume : MonoBehaviour
{
	void Start()
	{
		Time.timeScale = 0f;
	}

	public void resumeGame()
	{
		Time.timeScale = 1f;
	}
}
