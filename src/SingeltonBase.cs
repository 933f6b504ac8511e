using UnityEngine;

//the T in the scene, or a new one when there is none
public class SingeltonBase<T> where T : MonoBehaviour, new()
{
	public static T Instance
	{
		get
		{
			T instance = Object.FindObjectOfType<T>();
			if(instance == null)
				instance = new GameObject(typeof(T).Name).AddComponent<T>();
			return instance;
		}
	}
}
