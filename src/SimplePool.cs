using UnityEngine;

public class SimplePool
{
	// back to the pool: deactivated
	public static void Despawn (GameObject obj)
	{
		obj.SetActive (false);
	}
}
