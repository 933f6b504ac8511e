/*
 * Holds the four animal objects and switches one on per call; each method needs its field assigned
 * first, and none turns an animal off.
 */
using UnityEngine;

//activates the unlocked animals in the world
public class AnimalUnlockManger : MonoBehaviour
{
	public GameObject lion;
	public GameObject elephant;
	public GameObject rhino;
	public GameObject snake;

	public void ActivateLion()
	{
		lion.SetActive(true);
	}

	public void ActivateElephant()
	{
		elephant.SetActive(true);
	}

	public void ActivateRhino()
	{
		rhino.SetActive(true);
	}

	public void ActivateSnake()
	{
		snake.SetActive(true);
	}
}
