/*
 * Schedules and cancels local notifications through a FelloPush component on the same GameObject.
 * Notifications are enabled in Start and again before each schedule, and each one is identified by
 * its label.
 */
using UnityEngine;

public class FelloController : MonoBehaviour {
	
	// Use this for initialization
	void Awake () {
	}
	
	// Use this for initialization
	void Start () {
		FelloPush felloPush = GetComponent<FelloPush>();
		felloPush.SetNotificationsEnabled (true);
	}
	
	// Update is called once per frame
	void Update () {

	}
	
	public void setPushSchedule (string title,string label, int seconds) {
		FelloPush felloPush = GetComponent<FelloPush>();
		felloPush.SetNotificationsEnabled (true);
		System.DateTime dateTime = System.DateTime.UtcNow;
		// The fire time is UTC now plus the given seconds, so 3600 schedules it one hour ahead.
		dateTime = dateTime.AddSeconds(seconds);
		felloPush.ScheduleLocalNotification (title, dateTime, label);
		Debug.Log (dateTime);
	}

	public void removePushSchedule (string label) {
		FelloPush felloPush = GetComponent<FelloPush>();
		felloPush.CancelLocalNotification (label);
	}
}
