/*
 * Gives the current time as whole seconds since the Unix epoch.
 */
using UnityEngine;

public class sale : MonoBehaviour {

	// Seconds since 1970 UTC.
	public static int GetUnixTime () {
		return (int)(System.DateTime.UtcNow - new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc)).TotalSeconds;
	}
}
