/*
 * Wraps the Facebook SDK for the game: Start initialises it, and the public methods log in, post
 * feed stories, send app requests and share a screenshot. PostWall and InviteFriend act at once
 * when logged in; otherwise they record the action in nextActionAfterLogin and start a login whose
 * callback runs it. The screenshot path chains three calls: MakeScreenshot uploads a PNG,
 * PostPhotoCallBack takes the new photo id from the reply and requests that photo, and
 * GetPhotoInfoCallBack posts a story linking to it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Facebook;

public class FBUtil : MonoBehaviour {
	public const int ACTION_POST_WALL = 1;
	public const int ACTION_INVITE_FRIEND = 2;
	public const int ACTION_TAKE_SCREENSHOT = 3;

	private static FBUtil fbUtil;
	public FBPostFeedItem fbFeedItem;
	public FBInviteFriendItem fbInviteFriendItem;
	Texture2D lastResponseTexture;
	/// <summary>
	/// Action to run after a login completes; -1 means none, and OnLoggedIn resets it to -1 before
	/// running one.
	/// </summary>
	int nextActionAfterLogin = -1;
	public string lastResponse = string.Empty;
	public string ApiQuery = string.Empty;
	string photoId = string.Empty;
	void Awake(){
		fbUtil = this;
	}

	// Use this for initialization
	void Start () {
		CallFBInit();
	}
	
	public static FBUtil Instance(){
		return fbUtil;
	}

	public void LoginFB(){
		FB.Login("email,publish_actions,user_photos", LoginCallback);
	}
	
	void LoginCallback(FBResult result)
	{
		// A failed or cancelled login does nothing here, so a recorded action stays pending until
		// a later login succeeds.
		if (FB.IsLoggedIn)
		{
			OnLoggedIn();
		}
	}
	
    public void CallFBInit()
    {
        FB.Init(OnInitComplete, OnHideUnity);
    }
	
	public void OnInitComplete()
	{
	    Debug.Log("FB.Init completed: Is user logged in? " + FB.IsLoggedIn);
	}
	
	private void OnHideUnity(bool isGameShown)
	{
	    Debug.Log("Is game showing? " + isGameShown);
	}
	

	void OnLoggedIn()
	{
		// The user id and access token go into GameContext; a pending action runs only while
		// GameContext.IS_LOGINED is false.
		GameContext.USER_NAME = FB.UserId;
		GameContext.PASS = FB.AccessToken;
		
 		if(!GameContext.IS_LOGINED){
			switch(this.nextActionAfterLogin){
				case ACTION_POST_WALL:
					this.nextActionAfterLogin = -1;
					this.DoPostWall();
					break;
				case ACTION_INVITE_FRIEND:
					this.nextActionAfterLogin = -1;
					this.DoInviteFriend();
					break;
			}
		}
	}
	
	public void PostWall(){
		if(!FB.IsLoggedIn){
			nextActionAfterLogin = ACTION_POST_WALL;
			LoginFB();
		}else{
			DoPostWall();
		}
	}
	
	public void DoPostWall(){
		if(this.fbFeedItem == null){
			this.fbFeedItem = new FBPostFeedItem();				
		}
		
		FB.Feed(
			this.fbFeedItem.feedToId,
			this.fbFeedItem.feedLink,
			this.fbFeedItem.feedLinkName,
			this.fbFeedItem.feedLinkCaption,
			this.fbFeedItem.feedLinkDescription,
			this.fbFeedItem.feedPicture,
			this.fbFeedItem.feedMediaSource,
			this.fbFeedItem.feedActionName,
			this.fbFeedItem.feedActionLink,
			this.fbFeedItem.feedReference,
			null,
			LogCallback
			);
	}
	
	void LogCallback(FBResult result){
	}
	
	public void InviteFriend(){		
		if(!FB.IsLoggedIn){
			nextActionAfterLogin = ACTION_INVITE_FRIEND;
			LoginFB();
		}else{
			DoInviteFriend();
		}
	}
	
	void DoInviteFriend(){
		if(this.fbInviteFriendItem == null){
			this.fbInviteFriendItem = new FBInviteFriendItem("NhÃ\u00A0o zÃ´", "Má»\u009Di chÆ¡i tham gia Ä‘áº¥u trÆ°á»\u009Dng tank rá»±c lá»\u00ADa");
		}
	
		FB.AppRequest(
				this.fbInviteFriendItem.message,
				null,
				string.Empty,
				null,
				null,
				string.Empty,
				this.fbInviteFriendItem.title,
				this.appRequestCallback
		);
	}
	
	void appRequestCallback(FBResult result){
		if(result != null ){
		}
	}
	
	public IEnumerator MakeScreenshot(){
		// Waiting until the frame has finished rendering lets ReadPixels copy the completed screen
		// at full width and height.
		yield return new WaitForEndOfFrame();
		
		int width = Screen.width;
		int height = Screen.height;
		Texture2D tex = new Texture2D(width, height, TextureFormat.RGB24, false);
		tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);
		tex.Apply();
		
		byte[] screenshot = tex.EncodeToPNG();	
		// The texture is needed only for encoding, so it is freed once the PNG bytes exist.
		Destroy(tex);
		
		WWWForm wwwForm = new WWWForm();
		wwwForm.AddBinaryData("image", screenshot, "image");
		wwwForm.AddField("message", "test share photo");
		FB.API("me/photos", HttpMethod.POST, this.PostPhotoCallBack, wwwForm);
	}
	
	void PostPhotoCallBack(FBResult result){
		
		// The id is cut out with fixed offsets: for a reply {"id":"123","post_id":"..."},
		// Substring(6) leaves "123","post_id":..., removing quotes and keeping the text before the
		// first comma leaves 123, and a closing brace is stripped when id is the last field.
		string tmpText = result.Text;
		tmpText = tmpText.Substring(6);
		tmpText = tmpText.Replace("\"",string.Empty);
		tmpText = tmpText.Split(new char[]{','})[0];
		tmpText = tmpText.Replace("}",string.Empty);
		this.photoId = tmpText;
		



		// The id is also kept in photoId because GetPhotoInfoCallBack builds the feed link from
		// it.
		FB.API(tmpText,HttpMethod.GET,GetPhotoInfoCallBack,new Dictionary<string,string>());
		
	}
	
	void GetPhotoInfoCallBack(FBResult result){
		
		string tmpText = result.Text;
		string getImageURL = string.Empty;
		string [] tmpArray = tmpText.Split(new char[]{','});
		
		for(int i = 0; i < tmpArray.Length; i++)
		{
			// Substring(9) drops a leading "source": label, then quotes and backslash escapes are
			// removed; a later piece containing source overwrites an earlier one.
			if(tmpArray[i].Contains("source"))
			{
				getImageURL = tmpArray[i].Substring(9);
				getImageURL = getImageURL.Replace("\"",string.Empty);
				getImageURL = getImageURL.Replace("\\",string.Empty);
			}
		}
		
		
		if(this.fbFeedItem == null){
			this.fbFeedItem = new FBPostFeedItem();				
		}
		
		// The story links to the uploaded photo by its id; the remaining fields come from
		// fbFeedItem.
		FB.Feed(
			this.fbFeedItem.feedToId,
			"https://www.facebook.com/photo.php?fbid="+this.photoId,
			this.fbFeedItem.feedLinkName,
			this.fbFeedItem.feedLinkCaption,
			this.fbFeedItem.feedLinkDescription,
			"https://cdn.example/share-picture.jpg",
			this.fbFeedItem.feedMediaSource,
			this.fbFeedItem.feedActionName,
			this.fbFeedItem.feedActionLink,
			this.fbFeedItem.feedReference,
			null,
			LogCallback
			);
		
	}
	
	void Callback(FBResult result)
	{
		lastResponseTexture = null;
		
		
		if (!string.IsNullOrEmpty(result.Error))
		{
			lastResponse = "Error Response:\n" + result.Error;
		}
		else if (!ApiQuery.Contains("/picture")) 
		{
			lastResponse = "Success Response:\n" + result.Text;
		}
		else
		{
			lastResponseTexture = result.Texture;
			lastResponse = "Success Response:\n";
		}
		
	}
	
	public  void CallFBAPI(string Api_Query)
    {
        // Stored before the call because Callback reads it to choose between keeping text and
        // keeping a texture; a second call made before the first reply arrives changes it.
        ApiQuery = Api_Query;
		FB.API(ApiQuery, HttpMethod.GET, Callback);
		
    }
	
	public IEnumerator GetUserProfilePhoto(Texture2D profilePic) {
		if (FB.IsLoggedIn) {
			var url = "https://graph.facebook.com/" + FB.UserId + "/picture";
			url += "?access_token=" + FB.AccessToken;
			var www = new WWW(url);
			yield return www;
			// Loaded into the caller's own texture, since a coroutine cannot hand a new one back.
			www.LoadImageIntoTexture(profilePic);
		}
	}
}
