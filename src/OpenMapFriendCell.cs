/*
 * Shows a friend's avatar in a map cell. The photo is loaded asynchronously when the friend has a
 * valid one, and bot_texture is used otherwise. OnDisable removes the load listener that refresh
 * adds.
 */
using socialapi;
using UnityEngine;

public class OpenMapFriendCell : BaseGuiElement
{
    public UITexture avatar;
	
	public Texture2D bot_texture;
	
	private ImageLoader _loader;
	
	public override void Start()
	{
	}

    public void refresh(string friend_id, int pve_id)
	{
        // Id "0" means the bot; a null or empty id leaves the current texture unchanged.
        if (friend_id == "0")
        {
            avatar.mainTexture = bot_texture;
        }
        else if (!string.IsNullOrEmpty(friend_id))
        {
            var friend = socialapi.FriendsAllList.getFriendById(friend_id);

            if (friend != null && friend.is_photo_valid())
            {
                _loader = new ImageLoader(friend.photo, true);
                _loader.addEventListener("loaded", on_photo_loaded);
                _loader.load();
            }
            else
                avatar.mainTexture = bot_texture;
        }
	}
	
	public void OnDisable()
	{
		if (_loader != null)
		{
			_loader.removeEventListener("loaded", on_photo_loaded);
		}
	}
	
	/// <summary>
	/// Reads from the _loader field, so it shows the image of the loader most recently created.
	/// </summary>
	private void on_photo_loaded(SimpleEvent e)
	{
		avatar.mainTexture = _loader.image;
		AvatarHelper.scale_avatar(avatar);
	}
	
}
