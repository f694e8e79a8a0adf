/*
 * Draws the main menu with immediate-mode GUI, scaling every rectangle from a 1920x1080 layout to
 * the screen. Clicks go to scene loads, a sound toggle and a credits overlay. The sound button
 * writes the Audio pref and mainMenuAudio.audioBool together, so the music and the saved setting
 * agree. While credits is true the four menu buttons are not drawn and two full-screen textures
 * cover the menu. High scores logs in to Facebook first when needed.
 */
using UnityEngine;
using Facebook;

public class mainmenuui : MonoBehaviour
{
    public Texture2D background;
	public Texture2D creditsTex;
    
    public Texture2D playButton;
    public Texture2D highscoresButton;
    public Texture2D howtoplayButton;
    public Texture2D creditsButton;
    public Texture2D creditssquare;
    public Texture2D creditswide;
    
    public Font font;
    private Texture2D CurrentSoundBtn;
    public Texture2D soundOff;
    public Texture2D soundOn;
    
    public Texture2D logoTex;
    
    /// <summary>
    /// Picks the sound icon once, on the first Update, from mainMenuAudio.audioBool.
    /// </summary>
    private bool initialSoundTexture = false;
    private bool soundSetOn = false;
    private bool credits = false;
    private Texture2D currentCredits;
    
    /// <summary>
    /// timeScale carries across scene loads, and pause, game over and the leaderboard all leave it
    /// at 0, so it is reset here.
    /// </summary>
    void Start ()
	{
        Time.timeScale = 1.0f;
        if(FacebookManager.Instance.LoggedIn){
        }

    }
    
    void Update()
	{
        if (initialSoundTexture == false)
        {
            if (mainMenuAudio.audioBool == true)
            {
                CurrentSoundBtn = soundOn;
                soundSetOn = true;
            }
            if (mainMenuAudio.audioBool == false)
            {
                CurrentSoundBtn = soundOff;
                soundSetOn = false;
            }
            initialSoundTexture = true;
        }
        
            // A click closes the credits when it is released; its press came while the menu
            // buttons were hidden, so none of them takes the click.
            if (Input.GetMouseButtonUp(0))
            {
                credits = false;
                
            }

    }

    void OnGUI()
    {
        // Positions are fractions of a 1920x1080 layout. On 1280x720 the sound button sits at x =
        // 1650/1920*1280 = 1100 and y = 130/1080*720 ≈ 86.7.
        float soundButtonX = 1650.0f/1920.0f * Screen.width;
        float soundButtonY = 130.0f/1080.0f * Screen.height;

        float soundButtonWidth = 166.0f/1920.0f * Screen.width;
        float soundButtonHeight = 130.0f/1080.0f * Screen.height;

        // Exact float comparison picks the credits image. 1920x1080 gives the same float as 16/9,
        // and 2560x1600 gives 1.6, so both keep creditswide. 2048x1536 (about 1.33) uses
        // creditssquare.
        float desiredAspect = 16.0f/9.0f;
        float desiredAspectIPad = 8.0f/5.0f;
        float currentAspect = (float)Screen.width/(float)Screen.height;

        float screenWidth = Screen.width;
        float screenHeight = Screen.height;

        float logoX = 775.0f/1920.0f * Screen.width;
        float logoY = 130.0f/1080.0f * Screen.height;
        float logoW = 494.0f/1920.0f * Screen.width;
        float logoH = 131.0f/1080.0f * Screen.height;

        float playButtonX = 558.0f/1920.0f * Screen.width;
        float playButtonY = 301.0f/1080.0f * Screen.height;
        float playButtonWidth = 862.0f/1920.0f * Screen.width;
        float playButtonHeight = 128.0f/1080.0f * Screen.height;

        float howToButtonX = 558.0f/1920.0f * Screen.width;
        float howToButtonY = 476.0f/1080.0f * Screen.height;
        float howToButtonWidth = 862.0f/1920.0f * Screen.width;
        float howToButtonHeight = 128.0f/1080.0f * Screen.height;

        float highScoresButtonX = 558.0f/1920.0f * Screen.width;
        float highScoresButtonY = 651.0f/1080.0f * Screen.height;
        float highScoresButtonWidth = 862.0f/1920.0f * Screen.width;
        float highScoresButtonHeight = 128.0f/1080.0f * Screen.height;

        float creditsButtonX = 558.0f/1920.0f * Screen.width;
        float creditsButtonY = 826.0f/1080.0f * Screen.height;
        float creditsButtonWidth = 862.0f/1920.0f * Screen.width;
        float creditsButtonHeight = 128.0f/1080.0f * Screen.height;
        
        currentCredits = creditswide;
        
		if(desiredAspect != currentAspect && desiredAspectIPad != currentAspect)
		{
        currentCredits = creditssquare;
		}
        
        // Draw order sets the layering: the background first, then the logo and buttons, and the
        // credits last so they cover everything.
        GUI.DrawTexture(new Rect (0, 0, (int)screenWidth, (int)screenHeight), background);
		
        GUI.DrawTexture(new Rect((int)logoX, (int)logoY, (int)logoW, (int)logoH), logoTex);
        // GUIStyle.none draws only the texture, with no button frame.
        if(GUI.Button(new Rect((int)soundButtonX, (int)soundButtonY, (int)soundButtonWidth, (int)soundButtonHeight), CurrentSoundBtn, GUIStyle.none))
        {
            // The toggled flag makes sure only one branch runs per click; without it the second
            // branch would switch the sound straight back.
            bool toggled = false;
            if(soundSetOn == true && toggled == false)
            {
            CurrentSoundBtn = soundOff;
            PlayerPrefs.SetString("Audio","false");
            mainMenuAudio.audioBool = false;
            soundSetOn = false;
            toggled = true;
            }
            if(soundSetOn == false && toggled == false)
            {
            CurrentSoundBtn = soundOn;
            PlayerPrefs.SetString("Audio","true");
            mainMenuAudio.audioBool = true;
            soundSetOn = true;
            toggled = true;
            }
            
        }
        
        // A GUI.Button that is not drawn cannot be clicked, so hiding the buttons while credits
        // show also disables them.
        if(credits == false)
        {
        if(GUI.Button(new Rect((int)playButtonX, (int)playButtonY, (int)playButtonWidth, (int)playButtonHeight), playButton, GUIStyle.none))
        {
        Application.LoadLevel("test");
        }
        }
        
        if(credits == false)
        {
        if(GUI.Button(new Rect((int)howToButtonX, (int)howToButtonY, (int)howToButtonWidth, (int)howToButtonHeight), howtoplayButton, GUIStyle.none))
        {
        Application.LoadLevel("tutorial");
        }
        }
        
        if(credits == false)
        {
        if(GUI.Button(new Rect((int)highScoresButtonX, (int)highScoresButtonY, (int)highScoresButtonWidth, (int)highScoresButtonHeight), highscoresButton, GUIStyle.none))
        {
         // Login asks for the email and publish_actions permissions. On success every GameObject
         // gets OnFacebookLogin, ignored where no receiver exists, and then the leaderboard scene
         // loads. On failure the menu stays.
         if(!FacebookManager.Instance.LoggedIn)
         {
            FacebookManager.Instance.Login("email,publish_actions", () => {
                if(FacebookManager.Instance.LoggedIn)
                {
                    GameObject[] gos = FindObjectsOfType<GameObject>();
    
                    foreach(GameObject go in gos){
                    go.SendMessage("OnFacebookLogin", SendMessageOptions.DontRequireReceiver);
                    }
                Application.LoadLevel("leaderboard");
                }
                },
            reason => {
            return;
            });
            }
         // An existing login goes straight to the leaderboard scene.
         if(FacebookManager.Instance.LoggedIn)
         {
         Application.LoadLevel("leaderboard");
         }
        }
		}
        
        if(credits == false)
        {
        if(GUI.Button(new Rect((int)creditsButtonX, (int)creditsButtonY, (int)creditsButtonWidth, (int)creditsButtonHeight), creditsButton, GUIStyle.none))
        {
        credits = true;
        }
        }

        // creditsTex is drawn first and currentCredits over it, both stretched to the full screen.
        if(credits == true)
        {
        GUI.DrawTexture(new Rect (0, 0, (int)screenWidth, (int)screenHeight), creditsTex);
        GUI.DrawTexture(new Rect (0, 0, (int)screenWidth, (int)screenHeight), currentCredits);   
        }
    }

    /// <summary>
    /// Receiver for the OnFacebookLogin broadcast; this object does nothing with it.
    /// </summary>
    private void OnFacebookLogin(){}
}
