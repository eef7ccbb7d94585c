/*
 * Stand-in for the phone's local notification plugin (not the plugin): it schedules nothing and
 * writes one line saying which notification would come and in how many seconds.
 */
using UnityEngine;

public static class LocalNotification {
	public static void SendNotification (int id, long delay, string title, string message) {
		Debug.Log ("notification " + id + " in " + delay + " s: " + title + " - " + message);
	}
}
