using UnityEngine;

/// <summary>
/// A traffic car.
/// </summary>
public class enemycarMovement : MonoBehaviour {
	
	public static bool InboostHited;
	public float speed = 20;
	
	// Update is called once per frame
	void Update () {
		
		rigidbody.velocity = new Vector3(speed, 0, 0);
	}
}
