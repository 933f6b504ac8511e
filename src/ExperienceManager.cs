/*
 * One static level number, shared across the program without an instance.
 */
using UnityEngine;

public class ExperienceManager : MonoBehaviour
{
	public static int currentExpLevel;
}
