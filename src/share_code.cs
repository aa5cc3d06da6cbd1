/*
 * Opens a share feed dialog in the browser whenever the left mouse button is pressed; Update polls
 * input and passes fixed values to the static Share, which builds the query URL.
 */
using UnityEngine;

public class share_code : MonoBehaviour
{

    private const string AppId = "YOUR_FACEBOOK_APP_ID";
    private const string ShareUrl = "http://www.facebook.com/dialog/feed";

    public static void Share(string link,
                             string pictureLink,
                             string name,
                             string caption,
                             string description,
                             string redirectUri)
    {
        // Every field but the app id is escaped, so spaces or ampersands cannot break the query
        // string.
        Application.OpenURL(ShareUrl +
            "?app_id=" + AppId +
            "&link=" + WWW.EscapeURL(link) +
            "&picture=" + WWW.EscapeURL(pictureLink) +
            "&name=" + WWW.EscapeURL(name) +
            "&caption=" + WWW.EscapeURL(caption) +
            "&description=" + WWW.EscapeURL(description) +
            "&redirect_uri=" + WWW.EscapeURL(redirectUri));
    }

	// Use this for initialization
    void Start()
    {

    }
	
	// Update is called once per frame
    void Update()
    {
        // True only on the press frame, so holding the button opens one dialog, not one per frame.
        if (Input.GetMouseButtonDown(0))
        {
            Share("https://metalgearsolid.com",
              "http://icons.iconarchive.com/icons/neokratos/metal-gear-solid-4/256/snake-3-icon.png",
              "Metal Gear Solid",
              "Snake is da best",
              "bestgameever",
              "https://www.facebook.com");
        }
    }
}
