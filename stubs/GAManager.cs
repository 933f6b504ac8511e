// Stand-in for the analytics service: a design event is written to the log.
using UnityEngine;

public class GAManager : MonoBehaviour
{
	public void LogDesignEvent(string eventId)
	{
		Debug.Log("Design event: " + eventId);
	}
}
