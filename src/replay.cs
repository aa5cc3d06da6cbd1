/*
 * Runs the game-over screen: on start it reads the finished run's score and a stage value from the
 * "Score" object, stops the music from looping, plays a matching animation and sizes the
 * high-score text. Each frame it then checks taps against the buttons. Try again and the Escape
 * key both remove the "Score" object and change scene. Twitter and Facebook open a prefilled share
 * page that quotes the stored high score, and the Facebook image follows the same stage value as
 * the animation.
 */
using UnityEngine;

public class replay : MonoBehaviour {

	/// <summary>
	/// Button whose collider is tested against a tap; a hit restarts from the "Tutorial" scene.
	/// </summary>
	public GameObject tryAgain;
	
	/// <summary>
	/// Share buttons. Each is tested by a collider raycast in Update, and Twitter is checked before
	/// Facebook.
	/// </summary>
	public GameObject twitter;
	public GameObject facebook;
	public GameObject leaderBoard;
	
	/// <summary>
	/// Plays one of eight game-over states, chosen in Start by levelEat.
	/// </summary>
	public Animator animator;
	
	/// <summary>
	/// Both are copied once in Start from the scoreKeep component, so later changes on that object
	/// are not seen here.
	/// </summary>
	public int score;
	public int levelEat;
	
	/// <summary>
	/// Found by name in Start, so a scene without an object called "Game Music" fails there.
	/// </summary>
	public GameObject music;
	
	/// <summary>
	/// Its x scale is set once in Start from the stored high score; y stays 0.27.
	/// </summary>
	public GUIText hiScore;

	// Use this for initialization
	void Start () {
		// With looping off, the track can finish on this screen instead of repeating.
		music = GameObject.Find("Game Music");
		music.audio.loop = false;
		
		// Both values come from the same scoreKeep, which copies them each frame from a spawner
		// while that spawner exists.
		score = GameObject.Find("Score").GetComponent<scoreKeep>().score;
		levelEat = GameObject.Find("Score").GetComponent<scoreKeep>().levelEat;
		
		// Only levelEat 0 to 7 has a state: 0 plays "s1", 1 plays "s1.5", 5 to 7 play "s5.1" to
		// "s5.3". Any other value plays nothing, and the animator keeps its default state.
		if(levelEat == 0){
			animator.Play("gameOver s1");
		}else if(levelEat == 1){
			animator.Play("gameOver s1.5");
		}else if(levelEat == 2){
			animator.Play("gameOver s2");
		}else if(levelEat == 3){
			animator.Play("gameOver s3");
		}else if(levelEat == 4){
			animator.Play("gameOver s4");
		}else if(levelEat == 5){
			animator.Play("gameOver s5.1");
		}else if(levelEat == 6){
			animator.Play("gameOver s5.2");
		}else if(levelEat == 7){
			animator.Play("gameOver s5.3");
		}
		
		// Scores of 100 or more get the narrower 0.35 width. For example, 150 gives 0.35 and 42
		// gives 0.45. The second test covers every value the first misses, so one branch always
		// runs.
		if(PlayerPrefs.GetInt("highScore") > 99){
			hiScore.transform.localScale = new Vector3(0.35f,0.27f,1);
		}else if(PlayerPrefs.GetInt("highScore") < 100){
			hiScore.transform.localScale = new Vector3(0.45f,0.27f,1);
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Mouse button 0 also receives single touches on mobile, so one tap triggers these checks
		// once.
		if (Input.GetMouseButtonDown(0)){
	        RaycastHit hit = new RaycastHit();
	        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
	        
	        // Each button's collider is tested on its own against the same ray, up to 100 units
	        // from the camera. A hit on another object in front does not block it.
	        if (tryAgain.collider.Raycast(ray, out hit, 100.0F)){
				// The "Score" object this screen read from is removed before leaving, so the next
				// scene does not find it.
				Destroy (GameObject.Find("Score"));
	        	Application.LoadLevel ("Tutorial");
				
				// The banner is requested here, after the scene change is started, and only on
				// this path.
				GoogleMobileAdsPlugin.ShowBannerView();
	        }
			
			// This is a separate if, not an else, so the same tap is still tested against the
			// share buttons after a try-again hit.
			if (twitter.collider.Raycast(ray, out hit, 100.0F)){
				// The score is compared with the stored high score when the tap happens. If they
				// are equal, this run set or matched the record, and the "new highscore" text is
				// used. A tie counts too.
				if(score == PlayerPrefs.GetInt("highScore")){
					// Only the text pieces go through EscapeURL. The high score is added raw,
					// since a plain number needs no escaping.
					Application.OpenURL("http://twitter.com/intent/tweet"+"?text="+WWW.EscapeURL("Awesome, my new highscore is ")+PlayerPrefs.GetInt("highScore")+WWW.EscapeURL(" in Hungry Bird http://www.game.example"));
				}else{
					Application.OpenURL("http://twitter.com/intent/tweet"+"?text="+WWW.EscapeURL("Check Hungry Bird out, it's free on Google Play! My highscore is ")+PlayerPrefs.GetInt("highScore")+WWW.EscapeURL("! http://www.game.example"));
				}
	        }else if (facebook.collider.Raycast(ray, out hit, 100.0F)){
	        	// The branch is chosen like the Twitter one: new-highscore text if this run's
	        	// score equals the stored value, otherwise invite text.
	        	if(score == PlayerPrefs.GetInt("highScore")){
					// The picture follows the same mapping as the animation in Start: 0 gives
					// image1, 1 gives image1.5, 5 to 7 give image5.1 to image5.3. If levelEat is
					// outside 0 to 7, nothing opens.
					if(levelEat == 0){
						// The feed-dialog query is written already encoded, with "+" for spaces
						// and an escaped redirect_uri, so only the high-score number is added at
						// runtime.
						Application.OpenURL("https://m.facebook.com/dialog/feed?" +
						"_path=feed&" +
						"app_id=YOUR_FACEBOOK_APP_ID&" +
						"client_id=YOUR_FACEBOOK_APP_ID&" + 
						"redirect_uri=http%3A%2F%2Ffacebook.com%2F&" +
						"display=touch&"+
						"link=game.example&"+
						"picture=http://game.example/image1.png&"+
						"name=Hungry+Bird&"+
						"description=I+got+a+new+highscore+of+"
						+PlayerPrefs.GetInt("highScore")+"!+:)+Can+you+feed+Hungry+Bird+until+he+explodes?+Download+the+free+app+and+find+out+for+yourself!&from_login=1&refid=9&_rdrF");
					}else if(levelEat == 1){
						Application.OpenURL("https://m.facebook.com/dialog/feed?" +
						"_path=feed&" +
						"app_id=YOUR_FACEBOOK_APP_ID&" +
						"client_id=YOUR_FACEBOOK_APP_ID&" + 
						"redirect_uri=http%3A%2F%2Ffacebook.com%2F&" +
						"display=touch&"+
						"link=game.example&"+
						"picture=http://game.example/image1.5.png&"+
						"name=Hungry+Bird&"+
						"description=I+got+a+new+highscore+of+"
						+PlayerPrefs.GetInt("highScore")+"!+:)+Can+you+feed+Hungry+Bird+until+he+explodes?+Download+the+free+app+and+find+out+for+yourself!&from_login=1&refid=9&_rdrF");
					}else if(levelEat == 2){
						Application.OpenURL("https://m.facebook.com/dialog/feed?" +
						"_path=feed&" +
						"app_id=YOUR_FACEBOOK_APP_ID&" +
						"client_id=YOUR_FACEBOOK_APP_ID&" + 
						"redirect_uri=http%3A%2F%2Ffacebook.com%2F&" +
						"display=touch&"+
						"link=game.example&"+
						"picture=http://game.example/image2.png&"+
						"name=Hungry+Bird&"+
						"description=I+got+a+new+highscore+of+"
						+PlayerPrefs.GetInt("highScore")+"!+:)+Can+you+feed+Hungry+Bird+until+he+explodes?+Download+the+free+app+and+find+out+for+yourself!&from_login=1&refid=9&_rdrF");
					}else if(levelEat == 3){
						Application.OpenURL("https://m.facebook.com/dialog/feed?" +
						"_path=feed&" +
						"app_id=YOUR_FACEBOOK_APP_ID&" +
						"client_id=YOUR_FACEBOOK_APP_ID&" + 
						"redirect_uri=http%3A%2F%2Ffacebook.com%2F&" +
						"display=touch&"+
						"link=game.example&"+
						"picture=http://game.example/image3.png&"+
						"name=Hungry+Bird&"+
						"description=I+got+a+new+highscore+of+"
						+PlayerPrefs.GetInt("highScore")+"!+:)+Can+you+feed+Hungry+Bird+until+he+explodes?+Download+the+free+app+and+find+out+for+yourself!&from_login=1&refid=9&_rdrF");
					}else if(levelEat == 4){
						Application.OpenURL("https://m.facebook.com/dialog/feed?" +
						"_path=feed&" +
						"app_id=YOUR_FACEBOOK_APP_ID&" +
						"client_id=YOUR_FACEBOOK_APP_ID&" + 
						"redirect_uri=http%3A%2F%2Ffacebook.com%2F&" +
						"display=touch&"+
						"link=game.example&"+
						"picture=http://game.example/image4.png&"+
						"name=Hungry+Bird&"+
						"description=I+got+a+new+highscore+of+"
						+PlayerPrefs.GetInt("highScore")+"!+:)+Can+you+feed+Hungry+Bird+until+he+explodes?+Download+the+free+app+and+find+out+for+yourself!&from_login=1&refid=9&_rdrF");
					}else if(levelEat == 5){
						Application.OpenURL("https://m.facebook.com/dialog/feed?" +
						"_path=feed&" +
						"app_id=YOUR_FACEBOOK_APP_ID&" +
						"client_id=YOUR_FACEBOOK_APP_ID&" + 
						"redirect_uri=http%3A%2F%2Ffacebook.com%2F&" +
						"display=touch&"+
						"link=game.example&"+
						"picture=http://game.example/image5.1.png&"+
						"name=Hungry+Bird&"+
						"description=I+got+a+new+highscore+of+"
						+PlayerPrefs.GetInt("highScore")+"!+:)+Can+you+feed+Hungry+Bird+until+he+explodes?+Download+the+free+app+and+find+out+for+yourself!&from_login=1&refid=9&_rdrF");
					}else if(levelEat == 6){
						Application.OpenURL("https://m.facebook.com/dialog/feed?" +
						"_path=feed&" +
						"app_id=YOUR_FACEBOOK_APP_ID&" +
						"client_id=YOUR_FACEBOOK_APP_ID&" + 
						"redirect_uri=http%3A%2F%2Ffacebook.com%2F&" +
						"display=touch&"+
						"link=game.example&"+
						"picture=http://game.example/image5.2.png&"+
						"name=Hungry+Bird&"+
						"description=I+got+a+new+highscore+of+"
						+PlayerPrefs.GetInt("highScore")+"!+:)+Can+you+feed+Hungry+Bird+until+he+explodes?+Download+the+free+app+and+find+out+for+yourself!&from_login=1&refid=9&_rdrF");
					}else if(levelEat == 7){
						Application.OpenURL("https://m.facebook.com/dialog/feed?" +
						"_path=feed&" +
						"app_id=YOUR_FACEBOOK_APP_ID&" +
						"client_id=YOUR_FACEBOOK_APP_ID&" + 
						"redirect_uri=http%3A%2F%2Ffacebook.com%2F&" +
						"display=touch&"+
						"link=game.example&"+
						"picture=http://game.example/image5.3.png&"+
						"name=Hungry+Bird&"+
						"description=I+got+a+new+highscore+of+"
						+PlayerPrefs.GetInt("highScore")+"!+:)+Can+you+feed+Hungry+Bird+until+he+explodes?+Download+the+free+app+and+find+out+for+yourself!&from_login=1&refid=9&_rdrF");
					}
				}else{
					// Same eight-way picture choice as above, but with the invite description.
					// Here the stored high score is higher than this run's score.
					if(levelEat == 0){
						Application.OpenURL("https://m.facebook.com/dialog/feed?" +
						"_path=feed&" +
						"app_id=YOUR_FACEBOOK_APP_ID&" +
						"client_id=YOUR_FACEBOOK_APP_ID&" + 
						"redirect_uri=http%3A%2F%2Ffacebook.com%2F&" +
						"display=touch&"+
						"link=game.example&"+
						"picture=http://game.example/image1.png&"+
						"name=Hungry+Bird&"+
						"description=Check+this+game+out!+It's+available+for+Android+on+Google+Play+and+it's+free!+My+highscore+is+"
						+PlayerPrefs.GetInt("highScore")+"!&from_login=1&refid=9&_rdrF");
					}else if(levelEat == 1){
						Application.OpenURL("https://m.facebook.com/dialog/feed?" +
						"_path=feed&" +
						"app_id=YOUR_FACEBOOK_APP_ID&" +
						"client_id=YOUR_FACEBOOK_APP_ID&" + 
						"redirect_uri=http%3A%2F%2Ffacebook.com%2F&" +
						"display=touch&"+
						"link=game.example&"+
						"picture=http://game.example/image1.5.png&"+
						"name=Hungry+Bird&"+
						"description=Check+this+game+out!+It's+available+for+Android+on+Google+Play+and+it's+free!+My+highscore+is+"
						+PlayerPrefs.GetInt("highScore")+"!&from_login=1&refid=9&_rdrF");
					}else if(levelEat == 2){
						Application.OpenURL("https://m.facebook.com/dialog/feed?" +
						"_path=feed&" +
						"app_id=YOUR_FACEBOOK_APP_ID&" +
						"client_id=YOUR_FACEBOOK_APP_ID&" + 
						"redirect_uri=http%3A%2F%2Ffacebook.com%2F&" +
						"display=touch&"+
						"link=game.example&"+
						"picture=http://game.example/image2.png&"+
						"name=Hungry+Bird&"+
						"description=Check+this+game+out!+It's+available+for+Android+on+Google+Play+and+it's+free!+My+highscore+is+"
						+PlayerPrefs.GetInt("highScore")+"!&from_login=1&refid=9&_rdrF");
					}else if(levelEat == 3){
						Application.OpenURL("https://m.facebook.com/dialog/feed?" +
						"_path=feed&" +
						"app_id=YOUR_FACEBOOK_APP_ID&" +
						"client_id=YOUR_FACEBOOK_APP_ID&" + 
						"redirect_uri=http%3A%2F%2Ffacebook.com%2F&" +
						"display=touch&"+
						"link=game.example&"+
						"picture=http://game.example/image3.png&"+
						"name=Hungry+Bird&"+
						"description=Check+this+game+out!+It's+available+for+Android+on+Google+Play+and+it's+free!+My+highscore+is+"
						+PlayerPrefs.GetInt("highScore")+"!&from_login=1&refid=9&_rdrF");
					}else if(levelEat == 4){
						Application.OpenURL("https://m.facebook.com/dialog/feed?" +
						"_path=feed&" +
						"app_id=YOUR_FACEBOOK_APP_ID&" +
						"client_id=YOUR_FACEBOOK_APP_ID&" + 
						"redirect_uri=http%3A%2F%2Ffacebook.com%2F&" +
						"display=touch&"+
						"link=game.example&"+
						"picture=http://game.example/image4.png&"+
						"name=Hungry+Bird&"+
						"description=Check+this+game+out!+It's+available+for+Android+on+Google+Play+and+it's+free!+My+highscore+is+"
						+PlayerPrefs.GetInt("highScore")+"!&from_login=1&refid=9&_rdrF");
					}else if(levelEat == 5){
						Application.OpenURL("https://m.facebook.com/dialog/feed?" +
						"_path=feed&" +
						"app_id=YOUR_FACEBOOK_APP_ID&" +
						"client_id=YOUR_FACEBOOK_APP_ID&" + 
						"redirect_uri=http%3A%2F%2Ffacebook.com%2F&" +
						"display=touch&"+
						"link=game.example&"+
						"picture=http://game.example/image5.1.png&"+
						"name=Hungry+Bird&"+
						"description=Check+this+game+out!+It's+available+for+Android+on+Google+Play+and+it's+free!+My+highscore+is+"
						+PlayerPrefs.GetInt("highScore")+"!&from_login=1&refid=9&_rdrF");
					}else if(levelEat == 6){
						Application.OpenURL("https://m.facebook.com/dialog/feed?" +
						"_path=feed&" +
						"app_id=YOUR_FACEBOOK_APP_ID&" +
						"client_id=YOUR_FACEBOOK_APP_ID&" + 
						"redirect_uri=http%3A%2F%2Ffacebook.com%2F&" +
						"display=touch&"+
						"link=game.example&"+
						"picture=http://game.example/image5.2.png&"+
						"name=Hungry+Bird&"+
						"description=Check+this+game+out!+It's+available+for+Android+on+Google+Play+and+it's+free!+My+highscore+is+"
						+PlayerPrefs.GetInt("highScore")+"!&from_login=1&refid=9&_rdrF");
					}else if(levelEat == 7){
						Application.OpenURL("https://m.facebook.com/dialog/feed?" +
						"_path=feed&" +
						"app_id=YOUR_FACEBOOK_APP_ID&" +
						"client_id=YOUR_FACEBOOK_APP_ID&" + 
						"redirect_uri=http%3A%2F%2Ffacebook.com%2F&" +
						"display=touch&"+
						"link=game.example&"+
						"picture=http://game.example/image5.3.png&"+
						"name=Hungry+Bird&"+
						"description=Check+this+game+out!+It's+available+for+Android+on+Google+Play+and+it's+free!+My+highscore+is+"
						+PlayerPrefs.GetInt("highScore")+"!&from_login=1&refid=9&_rdrF");
					}
				}
	        }
    	}
		
		// On Android the back button is reported as Escape, so back also returns to the main menu.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			// As with try again, the "Score" object is removed before the scene change, so the
			// menu starts without it.
			Destroy (GameObject.Find("Score"));
			Application.LoadLevel ("Main Menu");
		}
	}
}
