/*
 * Registers the device for Google Cloud Messaging push once, and schedules or cancels local
 * notifications through the Etcetera Android plugin. A map from game notification ids to the
 * plugin's ids lets cancellation find the right notification.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AndroidNotificationWrapper:NotificationWrapper
{
	private Dictionary<int,int> notification_id = new Dictionary<int, int>();
	
	public override void init()
	{	
		if(GCM.IsRegistered())
			return;
		GCM.Initialize();
		GCM.Register(SENDER_IDS);
		GCM.SetRegisteredOnServer(true);
		// When a registration id arrives, it is queued for the server as user_mob_token and saved
		// locally under "token".
		GCM.SetRegisteredCallback(registrationId =>
		{
			Config.request_queue.add_queued_command("user_mob_token",new Hashtable{{"token",registrationId}});
			Debug.Log("registrationId received");
			SettingsManager.write_string("token", registrationId);
		});

	}
	
	private string[] SENDER_IDS = SharedConfig.google_cloud_msg_id;

	public override void schedule_local_notification(int fire_date, string text, int id, CalendarUnit repeat_interval = 0,int notification_group = 100)
	{
		// Cancelling first makes rescheduling an id replace its old notification. It also keeps
		// the Add below from throwing on a duplicate key.
		cancel_local_notification(id);
		int notif_id = 0;
		notif_id = EtceteraAndroid.scheduleNotification(fire_date,SharedConfig.product_name,text,text,string.Empty,notification_group);
		notification_id.Add(id,notif_id);
	}
	public override void cancel_local_notification(int id)
	{
		if(notification_id.ContainsKey(id)){
			EtceteraAndroid.cancelNotification(notification_id[id]);
			notification_id.Remove(id);
		}
	}
}
