/*
 * Front end for local notifications. init attaches the Android wrapper once, and scheduling
 * records each notification's absolute fire time in server seconds before passing it to the
 * wrapper. A coroutine, every five seconds while online, cancels notifications due within the next
 * minute. Cancelling goes through the wrapper and removes the record.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class NotificationManager : MonoSingleton<NotificationManager>
{
	public const int GROUP_PRODUCTION = 0;
	public const int GROUP_BUILD = 1;
	public const int GROUP_UNIT_UPGRADE = 2;
	public const int GROUP_BUILDING_UPGRADE = 3;

	private NotificationWrapper _notification;
	private bool _inited;
	private Dictionary<int, int> _active_notifications = new Dictionary<int, int>();

	public void init()
	{
		if(_inited) return;
		_notification = gameObject.AddComponent<AndroidNotificationWrapper>();
		_notification.init();
		_inited = true;
	}
	
	public void cancel_local_notification(int id)
	{
		if(_notification != null)
		{
			_notification.cancel_local_notification(id);
			if(_active_notifications.ContainsKey(id))
				_active_notifications.Remove(id);
		}
	}

	public void schedule_local_notification(int fire_date, string text, int id, CalendarUnit repeat_interval = 0,int notification_group = 100)
	{
		// Delays under 60 and anything scheduled during the tutorial are dropped without
		// scheduling.
		if(fire_date < 60 || TutorialManager.tutorial_active)
			return;
		if(_notification != null)
		{
			// This is checked before the id is added below, so a check coroutine is started only
			// when nothing was pending.
			if(!IsNotificationsCheckActive)
				StartCoroutine(check_notifications());
			if(_active_notifications.ContainsKey(id))
				_active_notifications[id] = fire_date + Config.scene.server_time;
			else
				_active_notifications.Add(id,fire_date + Config.scene.server_time);
			_notification.schedule_local_notification(fire_date,text,id,repeat_interval,notification_group);
		}
	}

	private IEnumerator check_notifications()
	{
		while(_active_notifications.Count > 0)
		{
			if(Config.is_connected)
			{
				foreach (KeyValuePair<int, int> _notif in _active_notifications)
				{
					int notification_fire_date = _notif.Value;
					// Cancels at most one notification per pass, e.g. 10300 at server_time 10250
					// leaves 50 and is cancelled. The break is needed because
					// cancel_local_notification removes from the dictionary being enumerated,
					// which would otherwise throw.
					if(notification_fire_date - Config.scene.server_time < 60)
					{
						cancel_local_notification(_notif.Key);
						break;
					}
				}
			}
			yield return new WaitForSeconds(5);
		}
		yield break;
	}

	private bool IsNotificationsCheckActive
	{
		get
		{
			return _active_notifications.Count > 0;
		}

	}
}
