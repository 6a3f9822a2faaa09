/*
 * Holds the message and title text for one friend invite request.
 */
using UnityEngine;

public class FBInviteFriendItem {
	public string message;
	public string title;

	public FBInviteFriendItem(string message, string title){
		this.message = message;
		this.title = title;
	}
}
