/*
 * Holds one static counter, shared by all scripts and never reset here.
 */
using UnityEngine;

public class PathChanger : MonoBehaviour {
	
	public static int TracksCalledtimes;
}
