/*
 * Holds one linked account, read from the required "type" and "account" entries.
 */
using System.Collections;

public class UserIntegration
{
	public string type;
	public string account;
	public UserIntegration()
	{
	}
	
	public void from_json_data(Hashtable data)
	{
        type = data["type"].ToString();
        account = data["account"].ToString();
    }
}
