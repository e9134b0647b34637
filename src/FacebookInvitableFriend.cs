/*
 * Holds one invitable friend's invite token, name, default-picture flag and picture URL, each
 * stored from the constructor's arguments without checks.
 */
using UnityEngine;

public class FacebookInvitableFriend
{
	public string inviteToken;

	public string name;
	public bool isDefaultPicture;
	public string pictureUrl;
	public FacebookInvitableFriend(string _inviteToken, string _name, bool _isDefaultPicture, string _pictureUrl)
	{
		this.inviteToken = _inviteToken;
		this.name = _name;
		this.pictureUrl = _pictureUrl;
		this.isDefaultPicture = _isDefaultPicture;
	}
}
