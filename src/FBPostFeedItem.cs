/*
 * Holds the fields of one feed story, which FBUtil passes in order to FB.Feed; unset fields stay
 * empty, while the link, name, caption and description start with preset values.
 */
using UnityEngine;

public class FBPostFeedItem {
	public string feedToId = string.Empty;
	public string feedLink = "http://studio.example";
	public string feedLinkName = "Tank 1990";
	public string feedLinkCaption = "http://studio.example";
	public string feedLinkDescription = "Tank 1990 is coming soon";
	public string feedPicture = string.Empty;
	public string feedMediaSource = string.Empty;
	public string feedActionName = string.Empty;
	public string feedActionLink = string.Empty;
	public string feedReference = string.Empty;

	public FBPostFeedItem(){}
	
}
