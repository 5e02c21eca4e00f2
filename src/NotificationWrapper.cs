/*
 * Base notification component whose methods do nothing; NotificationManager calls it, and platform
 * subclasses such as AndroidNotificationWrapper override init, scheduling and cancelling.
 */
using UnityEngine;

public class NotificationWrapper:MonoBehaviour
{
	public virtual void init()
	{}
	public virtual void schedule_local_notification(int fire_date, string text, int id, CalendarUnit repeat_interval = CalendarUnit.Era ,int notification_group = 100){}

	public virtual void cancel_local_notification(int id){}
}
