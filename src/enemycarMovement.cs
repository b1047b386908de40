using UnityEngine;

/// <summary>
/// A traffic car.
/// </summary>
public class enemycarMovement : MonoBehaviour {
	
	public static bool InboostHited;
}
