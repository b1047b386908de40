using UnityEngine;

/// <summary>
/// The trigger box ahead of a thief.
/// </summary>
public class trigCheck : MonoBehaviour {
	
	public static bool Thiefmoveright;
	public static bool Thiefmoveleft;
	public static bool rightSideCarThere;
	public static bool leftSideCarThere;
	public static bool ThiefHitted;
	
	void OnTriggerEnter (Collider other) {
		
		// A traffic car ahead: EnemyAi moves the thief out of its lane.
		if (other.GetComponent<enemycarMovement>())
		{
			Thiefmoveright = true;
		}
	}
}
