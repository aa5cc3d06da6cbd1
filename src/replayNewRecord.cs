/*
 * Runs the game-over screen: on start it hides the share and retry buttons, reads the run's score
 * and eat level from the object named "Score", plays a matching animation and sizes the high-score
 * text. Update then handles clicks in two phases. Until the submit button is clicked, only that
 * button responds. After it is clicked, tryAgainDisplay is true and retry, Twitter and Facebook
 * respond. The eat level (levelEat) also chooses the picture used in the Facebook post.
 */
using UnityEngine;

[System.Serializable]
public class replayNewRecord : MonoBehaviour
{
    public GameObject tryAgain;
    public GameObject twitter;
    public GameObject facebook;
    public GameObject submitButton;
    public Animator animator;
    public int score;
    public int levelEat;
    public GameObject music;
    public GUIText hiScore;
    public GameObject inputName;
    /// <summary>
    /// Gates Update's click handling. showTryAgain sets it, and hideTryAgain clears it.
    /// </summary>
    public bool tryAgainDisplay;

    private const string TweetUrl = "http://twitter.com/intent/tweet";
    /// <summary>
    /// FeedTail is appended after the picture, name and description parameters, so it always ends
    /// the Facebook URL.
    /// </summary>
    private const string FeedUrl = "https://m.facebook.com/dialog/feed?_path=feed&app_id=YOUR_FACEBOOK_APP_ID&client_id=YOUR_FACEBOOK_APP_ID&redirect_uri=http%3A%2F%2Ffacebook.com%2F&display=touch&link=game-site.example&picture=http://game-site.example/";
    private const string FeedTail = "&from_login=1&refid=9&_rdrF";
    
    public virtual void Start()
    {
        inputName.GetComponent<InputText>().showInputSubmitButton();
        // The retry and share buttons start hidden and without click handling, so the submit step
        // comes first.
        hideTryAgain();
        music = GameObject.Find("Game Music");
        music.audio.loop = false;
        score = GameObject.Find("Score").GetComponent<scoreKeep>().score;
        levelEat = GameObject.Find("Score").GetComponent<scoreKeep>().levelEat;
        // Eat levels 0 to 7 each map to one animation clip. Any other value plays no clip, and the
        // animator keeps its default state.
        if (levelEat == 0)
        {
            animator.Play("gameOver s1");
        }
        else
        {
            if (levelEat == 1)
            {
                animator.Play("gameOver s1.5");
            }
            else
            {
                if (levelEat == 2)
                {
                    animator.Play("gameOver s2");
                }
                else
                {
                    if (levelEat == 3)
                    {
                        animator.Play("gameOver s3");
                    }
                    else
                    {
                        if (levelEat == 4)
                        {
                            animator.Play("gameOver s4");
                        }
                        else
                        {
                            if (levelEat == 5)
                            {
                                animator.Play("gameOver s5.1");
                            }
                            else
                            {
                                if (levelEat == 6)
                                {
                                    animator.Play("gameOver s5.2");
                                }
                                else
                                {
                                    if (levelEat == 7)
                                    {
                                        animator.Play("gameOver s5.3");
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        // A high score of 100 or more has at least three digits, so the text gets a narrower x
        // scale. For example, 150 gives 0.35 and 42 gives 0.45. The inner test is always true when
        // reached.
        if (PlayerPrefs.GetInt("highScore") > 99)
        {
            hiScore.transform.localScale = new Vector3(0.35f, 0.27f, 1f);
        }
        else
        {
            if (PlayerPrefs.GetInt("highScore") < 100)
            {
                hiScore.transform.localScale = new Vector3(0.45f, 0.27f, 1f);
            }
        }
    }
    
    /// <summary>
    /// showTryAgain and hideTryAgain toggle visibility only by renderer. The colliders stay active,
    /// so Update's flag is what ignores hidden buttons.
    /// </summary>
    public virtual void showTryAgain()
    {
        tryAgain.renderer.enabled = true;
        twitter.renderer.enabled = true;
        facebook.renderer.enabled = true;
        tryAgainDisplay = true;
    }
    
    public virtual void hideTryAgain()
    {
        tryAgain.renderer.enabled = false;
        twitter.renderer.enabled = false;
        facebook.renderer.enabled = false;
        tryAgainDisplay = false;
    }
    
    public virtual void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // All buttons share one ray per click. Each Raycast is limited to 100 units.
            RaycastHit hit = default(RaycastHit);
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (tryAgainDisplay)
            {
                // The retry test is separate from the share tests, so one click can both start
                // retry and open a share page.
                if (tryAgain.collider.Raycast(ray, out hit, 100f))
                {
                    Object.Destroy(GameObject.Find("Score"));
                    Application.LoadLevel("Main Menu");
                    GoogleMobileAdsPlugin.ShowBannerView();
                }
                // Facebook is tested only when Twitter is missed, so a click on overlapping
                // buttons opens Twitter alone.
                if (twitter.collider.Raycast(ray, out hit, 100f))
                {
                    int highScore = PlayerPrefs.GetInt("highScore");
                    // When the run's score equals the stored high score, the post announces a new
                    // record. Otherwise it shares the stored best. The numbers are concatenated
                    // raw because digits need no URL escaping.
                    if (score == highScore)
                    {
                        Application.OpenURL(TweetUrl + "?text=" + WWW.EscapeURL("Awesome, my new highscore is ") + highScore + WWW.EscapeURL(" in Hungry Bird http://www.game-site.example"));
                    }
                    else
                    {
                        Application.OpenURL(TweetUrl + "?text=" + WWW.EscapeURL("Check Hungry Bird out, it's free on Google Play! My highscore is ") + highScore + WWW.EscapeURL("! http://www.game-site.example"));
                    }
                }
                else
                {
                    if (facebook.collider.Raycast(ray, out hit, 100f))
                    {
                        string picture = facebookPicture();
                        // An eat level outside 0 to 7 yields null, and the Facebook share does
                        // nothing.
                        if (picture != null)
                        {
                            int highScore = PlayerPrefs.GetInt("highScore");
                            if (score == highScore)
                            {
                                // The description is written with "+" for spaces, as form encoding
                                // expects, instead of passing through EscapeURL.
                                Application.OpenURL(FeedUrl + picture + "&name=Hungry+Bird&description=I+got+a+new+highscore+of+" + highScore + "!+:)+Can+you+feed+Hungry+Bird+until+he+explodes?+Download+the+free+app+and+find+out+for+yourself!" + FeedTail);
                            }
                            else
                            {
                                Application.OpenURL(FeedUrl + picture + "&name=Hungry+Bird&description=Check+this+game+out!+It's+available+for+Android+on+Google+Play+and+it's+free!+My+highscore+is+" + highScore + "!" + FeedTail);
                            }
                        }
                    }
                }
            }
            else
            {
                // Before the submit step, clicks on every other button are ignored.
                if (submitButton.collider.Raycast(ray, out hit, 100f))
                {
                    showTryAgain();
                }
            }
        }
    }

    /// <summary>
    /// Maps eat levels 0 to 7 to the picture file name appended to FeedUrl. For example, level 5
    /// gives "image5.1.png". Any other level returns null.
    /// </summary>
    private string facebookPicture()
    {
        switch (levelEat)
        {
            case 0: return "image1.png";
            case 1: return "image1.5.png";
            case 2: return "image2.png";
            case 3: return "image3.png";
            case 4: return "image4.png";
            case 5: return "image5.1.png";
            case 6: return "image5.2.png";
            case 7: return "image5.3.png";
            default: return null;
        }
    }
}
