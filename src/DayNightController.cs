/*
 * Shows its night effect object once EnableNightEffect is called.
 */
using UnityEngine;

public class DayNightController : MonoBehaviour
{
	public GameObject nightEffect;

	public void EnableNightEffect()
	{
		nightEffect.SetActive(true);
	}
}
