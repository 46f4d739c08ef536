/*
 * Static helper class offering a LoadLevel method keyed by a level name.
 */
using UnityEngine;

public class ApplicationEx {

	public static void LoadLevel(string name)
	{
	}
}
