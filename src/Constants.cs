/// <summary>
/// Global values read and written by scripts without any instance; being static, they keep their
/// values across scene loads.
/// </summary>
public class Constants
{
	public static int currentUnlockAnimalId;
	public static bool isAnimalUnlockPress;
	public static float cameraDistance;

	// Health bars out of 8.
	public static int snakeUnlockHealth = 4;
	public static int lionUnlockHealth = 5;
	public static int rhinoUnlockHealth = 6;
	public static int elephantUnlockHealth = 7;
}
