/*
 * Draws the in-game HUD and overlay screens with Unity's immediate-mode GUI, scaling every
 * rectangle and font size from fractions of Screen.width and Screen.height. Update copies coin
 * count, day text and game-over state from the static game class into fields, turns Escape into a
 * pause request, and runs one-second coroutines that slide the upgrade button in or out. OnGUI
 * reads those fields to draw the pause box, the end-of-game box, the coin counter, the health bar,
 * the fight cloud above the enemy and the upgrade button. Other scripts talk to this one through
 * its public static flags and button texts, which resetStaticVars clears before each scene load.
 */
using UnityEngine;
using System.Collections;

public class ui : MonoBehaviour 
{
	/// <summary>
	/// Icon drawn as a non-clickable-looking button behind the coin count label.
	/// </summary>
	public Texture2D coinlarge;
	/// <summary>
	/// Used by OnGUI to project the enemy's world position to screen pixels so the fight cloud
	/// follows it.
	/// </summary>
	public new Camera camera;
	public Transform enemyHobo;
	public Texture2D uiblank;


	/// <summary>
	/// Health bar frames: OnGUI picks one by rounding game.globalHealth / 4, so frames 1 to 25
	/// cover values up to about 100, and health00 is the fallback for every other result.
	/// </summary>
	public Texture2D health00;
	public Texture2D health01;
	public Texture2D health02;
	public Texture2D health03;
	public Texture2D health04;
	public Texture2D health05;
	public Texture2D health06;
	public Texture2D health07;
	public Texture2D health08;
	public Texture2D health09;
	public Texture2D health10;
	public Texture2D health11;
	public Texture2D health12;
	public Texture2D health13;
	public Texture2D health14;
	public Texture2D health15;
	public Texture2D health16;
	public Texture2D health17;
	public Texture2D health18;
	public Texture2D health19;
	public Texture2D health20;
	public Texture2D health21;
	public Texture2D health22;
	public Texture2D health23;
	public Texture2D health24;
	public Texture2D health25;

	
	/// <summary>
	/// Fight cloud frames chosen by rounding game.fightTap / 4; tap00 is the fallback, and index 26
	/// is reserved for the blank uiblank texture.
	/// </summary>
	public Texture2D tap00;
	public Texture2D tap01;
	public Texture2D tap02;
	public Texture2D tap03;
	public Texture2D tap04;
	public Texture2D tap05;
	public Texture2D tap06;
	public Texture2D tap07;
	public Texture2D tap08;
	public Texture2D tap09;
	public Texture2D tap10;
	public Texture2D tap11;
	public Texture2D tap12;
	public Texture2D tap13;
	public Texture2D tap14;
	public Texture2D tap15;
	public Texture2D tap16;
	public Texture2D tap17;
	public Texture2D tap18;
	public Texture2D tap19;
	public Texture2D tap20;
	public Texture2D tap21;
	public Texture2D tap22;
	public Texture2D tap23;
	public Texture2D tap24;
	public Texture2D tap25;

	public Texture2D uparrow;
	public Texture2D upgradebutton;
	public Texture2D upgradebuttonGrey;
	public Texture2D downarrow;

	public Font font;
	private string text;
	private string dayCountText;

	/// <summary>
	/// Static so other scripts can rewrite the upgrade button's two text lines; OnGUI draws
	/// whatever these hold each call.
	/// </summary>
	public static string btn1text1 = "Hobo Sign - 10c";
	public static string btn1text2 = "'BEER 4 HOBO' | Look +1 | Smell 0";

	/// <summary>
	/// Set on every OnGUI call from upgradebutton01grey, so it is never read before being assigned
	/// there.
	/// </summary>
	private Texture2D upgradebutton01current;
	public static bool upgradebutton01grey;


	public Texture2D endGameBox;
	public Texture2D endGameNewGame;
	public Texture2D endGameShareScore;
	public Texture2D endGameMainMenu;
	public Texture2D endGameHighScores;
	
	/// <summary>
	/// Refreshed from game.gameOver in every Update; OnGUI may clear it for the rest of the frame
	/// when the leaderboard opens.
	/// </summary>
	private bool displayEndGame;

	public Texture2D sniffyFilter;

	private bool loadSizes = true;

	/// <summary>
	/// While true, Update shifts the button and its text by 15 pixels per frame; the coroutines own
	/// these flags.
	/// </summary>
	public bool buttonMoveOut;
	public bool buttonMoveIn;
	/// <summary>
	/// Left edge of the upgrade button and of its text in pixels; 0 until OnGUI first sets them
	/// from the screen width.
	/// </summary>
	private float upgradeButton01X;
	private bool upgradeButtonXSet;
	private float upgradeButton01tlX;

	/// <summary>
	/// One-shot requests from other scripts: Update starts the matching slide coroutine and clears
	/// the flag in the same frame.
	/// </summary>
	public static bool buttonOut;
	public static bool buttonIn;

	public GameObject leaderboardObject;

	/// <summary>
	/// Set elsewhere to bring the end-of-game box back; Update consumes and clears it.
	/// </summary>
	public static bool leaderboardBackButtonClicked; 

	/// <summary>
	/// Set by Escape and cleared only by the Continue button, so the pause box stays up across
	/// frames.
	/// </summary>
	private bool backButtonPressed;

	/// <summary>
	/// Texture shown on the pause screen's sound button; kept in step with soundSetOn.
	/// </summary>
	private Texture2D CurrentSoundBtn;
	public Texture2D soundOff;
	public Texture2D soundOn;
	/// <summary>
	/// Ensures the sound texture is read from game.audioBool only once, on the first Update.
	/// </summary>
	private bool initialSoundTexture;
	bool soundSetOn;


	/// <summary>
	/// Runs before OnGUI each frame and prepares the values it draws; the order of blocks matters
	/// only in that the leaderboard flag overrides game.gameOver after it is copied.
	/// </summary>
	private void Update()
	{
		// Posts the stored high score once per component lifetime, on the first frame a login is
		// seen; success and failure callbacks do nothing.
		if (FacebookManager.Instance.LoggedIn && !scorePosted) {
			FacebookManager.
				Instance.
				PostScore (
					PlayerPrefs.GetFloat ("High Score"),
					() => {
					},
					reason => {
					});
			// Set immediately rather than in the callback, so a failed post is not retried.
			scorePosted = true;
		}

		// Two separate ifs on a bool, so exactly one of them matches and both the texture and
		// soundSetOn are initialized together.
		if (initialSoundTexture == false) {
			if (game.audioBool == true) {
				CurrentSoundBtn = soundOn;
				soundSetOn = true;
			}
			if (game.audioBool == false) {
				CurrentSoundBtn = soundOff;
				soundSetOn = false;
			} 
			initialSoundTexture = true;
		}

		if (Input.GetKeyDown (KeyCode.Escape)) {
			backButtonPressed = true;
		}

		// Cached as a string so OnGUI, which may run several times per frame, does not re-format
		// it.
		text = game.coinCount.ToString();
		dayCountText = game.dayCountText;
		displayEndGame = game.gameOver;

		// Forces the end box back on for this frame; the next Update copies game.gameOver again.
		if (leaderboardBackButtonClicked) {
			displayEndGame = true;
			leaderboardBackButtonClicked = false;
		}

		// Movement is per frame, not per second: at 60 frames per second the one-second coroutine
		// moves the button about 60 × 15 = 900 pixels.
		if (buttonMoveOut == true) {
			upgradeButton01X = upgradeButton01X - 15f;
			upgradeButton01tlX = upgradeButton01tlX- 15f;
		}
		if (buttonMoveIn == true) {
			upgradeButton01X = upgradeButton01X + 15f;
			upgradeButton01tlX = upgradeButton01tlX + 15f;
		}

		// Starting the coroutine and then clearing the flag means a request made once starts
		// exactly one slide.
		if (buttonIn) {
			StartCoroutine (upgradeBtnMoveIn ()); 
			buttonIn = false;
		}
		if (buttonOut) {
			StartCoroutine (upgradeBtnMoveOut ()); 
			buttonOut = false;
		}
	}

	/// <summary>
	/// Keeps buttonMoveOut true for one second of scaled time, during which Update slides the
	/// button left.
	/// </summary>
	private IEnumerator upgradeBtnMoveOut(){
		buttonMoveOut = true;
		yield return new WaitForSeconds (1f);
		buttonMoveOut = false;
	}
	/// <summary>
	/// After sliding right for one second, snaps both positions back to their starting values so
	/// per-frame drift cannot leave the button misplaced; at 1920 wide these are 24 and 36 pixels.
	/// </summary>
	private IEnumerator upgradeBtnMoveIn(){
		buttonMoveIn = true;
		yield return new WaitForSeconds (1f);
		buttonMoveIn = false;
		upgradeButton01X = 0.0125f * Screen.width;
		upgradeButton01tlX = 0.01875f * Screen.width;

	}

	/// <summary>
	/// Guards the single automatic score post in Update.
	/// </summary>
	bool scorePosted;
	/// <summary>
	/// Called by Unity for each GUI event, often more than once per frame, so all sizes and styles
	/// are rebuilt every call and buttons report clicks only on the event that carries them.
	/// </summary>
	void OnGUI()
	{
		float aspectRatio1 = 16f / 9f;
		float aspectRatio2 = 16f / 10f;
		// Compared with exact float equality; 1920×1080 divides to the same float as 16/9, but any
		// other ratio, such as 4:3, takes the adjustment branches below.
		float currentAspectRatio = (float)Screen.width / (float)Screen.height;

		// Font sizes as fractions of the width; at 1920 pixels wide generalText is 44,
		// generalText03 is 24 and generalText04 is 120.
		float generalText = 0.0229166675f * Screen.width;
		float generalText02 = 0.0208333338f * Screen.width;
		float generalText03 = 0.0125f * Screen.width;
		float generalText04 = 0.0625f * Screen.width;
		float generalText05 = 0.0416666679f * Screen.width;

		float boxImageWidth = Screen.width;
		float boxImageHeight = Screen.height;
		if (aspectRatio1 != currentAspectRatio && aspectRatio2 != currentAspectRatio) {
			// For other ratios the small font is scaled by 110% here and by 99% in the next block,
			// a net 108.9%: at 1024 wide, 12.8 becomes 14.08 then about 13.94, and the cast gives
			// font size 13.
			generalText03 = generalText03 / 100f * 110f;
		}
			
		//endgame sizes
		float endGameBoxX = 0.26041666f * Screen.width;
		// Each value is a fraction of the current screen so the layout keeps its proportions at
		// any resolution; the matching fraction at a 1920×1080 reference gives the pixel values,
		// e.g. 0.25 × 1080 = 270.
		float endGameBoxY = 0.25f * Screen.height;
		float endGameBoxWidth = 0.5072917f * Screen.width;
		float endGameBoxHeight = 0.4648148f * Screen.height;
		float endGameNewGameX = 0.29947916f * Screen.width;
		float endGameNewGameY = 0.5092593f * Screen.height;
		float endGameNewGameWidth = 0.19635417f * Screen.width;
		float endGameNewGameHeight = 0.075f * Screen.height;
		float endGameNewGameTextX = 0.33072916f * Screen.width;
		float endGameNewGameTextY = 0.5231481f * Screen.height;
		float endGameShareScoreX = 0.5338542f * Screen.width;
		float endGameMainMenuX = 0.5625f * Screen.width;
		float endGameFbTextY = 0.5231481f * Screen.height;
		float endGameMainMenuY = 0.6018519f * Screen.height;
		float endGameMainMenuTextX = 0.546875f * Screen.width;
		float endGameMainMenuTextY = 0.6157407f * Screen.height;
		float endGameHighScoreTextX = 0.31510416f * Screen.width;
		float endGameHighScoreTextY = 0.6157407f * Screen.height;
		// Nudges the end-screen text 1% higher on aspect ratios other than 16:9 and 16:10.
		if (aspectRatio1 != currentAspectRatio && aspectRatio2 != currentAspectRatio) {
			generalText03 = generalText03 / 100f * 99f;
			endGameHighScoreTextY = endGameHighScoreTextY / 100f * 99f;
			endGameMainMenuTextY = endGameMainMenuTextY / 100f * 99f;
			endGameFbTextY = endGameFbTextY / 100f * 99f;
			endGameNewGameTextY = endGameNewGameTextY / 100f * 99f;
		}
		float endGameHighScoreX = 0.46875f * Screen.width;
		float endGameHighScoreY = 0.41666666f * Screen.height;
		float playerUIX = 0.086458333f * Screen.width;
		float playerUIY = 0.120370373f * Screen.height;
		float endTextX = 0.29947916f * Screen.width;
		float endTextY = 0.37037036f * Screen.height;
		float endText2Y = 0.43518519f * Screen.height;
		float endOverTextX = 0.26041666f * Screen.width;
		float endOverTextY = 0.0740740746f * Screen.height;
		float coinImageX = 0.0104166670f * Screen.width;
		float coinImageY = 0.888888895f * Screen.height;
		float coinTextX = 0.104166664f * Screen.width;
		float coinTextY = 0.0925925928f * Screen.height;
		float coinCountTextShadowX = 0.059895832f * Screen.width;
		float coinCountTextShadowY = 0.8657407f * Screen.height;
		float coinCountTextX = 0.057291668f * Screen.width;
		float coinCountTextY = 0.8611111f * Screen.height;
		float dayCountTextShadowX = 0.016145833f * Screen.width;
		float dayCountTextShadowY = 0.2037037f * Screen.height;
		float dayCountTextShadowAdX = 0.013541667f * Screen.width;
		float dayCountTextShadowAdY = 0.19907407f * Screen.height;
		float dayCountTextX1 = 0.30260417f * Screen.width;
		float dayCountTextY1 = 0.2685185f * Screen.height;
		float dayCountTextX2 = 0.3f * Screen.width;
		float dayCountTextY2 = 0.2638889f * Screen.height;
		// Shifts the coin and day-count labels 15% right and 2% lower on other aspect ratios; for
		// example at 1024 wide coinCountTextX moves from about 58.7 to 67.5 pixels.
		if (aspectRatio1 != currentAspectRatio && aspectRatio2 != currentAspectRatio) {
			coinCountTextShadowY = coinCountTextShadowY / 100f * 102f;
			coinCountTextY = coinCountTextY / 100f * 102f;
			coinCountTextShadowX = coinCountTextShadowX / 100f * 115f;
			coinCountTextX = coinCountTextX / 100f * 115f;
			dayCountTextShadowAdX = dayCountTextShadowAdX / 100f * 115f;
			dayCountTextShadowAdY = dayCountTextShadowAdY / 100f * 102f;
			dayCountTextShadowX = dayCountTextShadowX / 100f * 115f;
			dayCountTextShadowY = dayCountTextShadowY / 100f * 102f;
		}
		float healthBarX = 0.7161458f * Screen.width;
		float healthBarY = 0.9166667f * Screen.height;
		float healthBarWidth = 0.27395833f * Screen.width;
		float healthBarHeight = 0.05925926f * Screen.height;
		float GMButtonX = 0.1375f * Screen.width;
		float GMButtonY = 0.011111111f * Screen.height;
		float GMButtonWidth = 0.059895832f * Screen.width;
		float GMButtonHeight = 0.06666667f * Screen.height;

		// The base X is set only once, since the slide coroutines change it afterwards;
		// recomputing it here each call would cancel the slide.
		if (upgradeButtonXSet == false) {
			upgradeButton01X = 0.0125f * Screen.width;
			upgradeButton01tlX = 0.01875f * Screen.width;
			upgradeButtonXSet = true;
		}
		float upgradeButton01Y = 0.098148145f * Screen.height;
		float upgradeButton01Width = 0.34166667f * Screen.width;
		float upgradeButton01Height = 0.125f * Screen.height;
		float upgradeButtonTextY = 0.10185185f * Screen.height;
		float upgradeButtonTextX = 0.3140625f * Screen.width;
		float upgradeButton02Y = 0.11666667f * Screen.height;
		float upgradeButton02TextY = 0.16851851f * Screen.height;
		if (aspectRatio1 != currentAspectRatio && aspectRatio2 != currentAspectRatio) {
			upgradeButton02TextY = upgradeButton02TextY / 100f * 95f;
		}
		float powerUpX = 0.8020833f * Screen.width;
		float powerUpY = 0.9212963f * Screen.height;
		float powerUpTextX = 0.71875f * Screen.width;
		float powerUpTextY = 0.8518519f * Screen.height;
		float powerUpShadowTextX = 0.7161458f * Screen.width;
		float powerUpShadowTextY = 0.8564815f * Screen.height;



		//GUIStyle
		GUIStyle label_style = new GUIStyle();
		// Each style pair shares a font size, one white and one black, so a black copy drawn a few
		// pixels offset first acts as a drop shadow behind the white text.
		label_style.font = font;
		label_style.fontSize = (int)generalText;
		label_style.normal.textColor = Color.white;
		GUIStyle label_style_shad = new GUIStyle();
		label_style_shad.font = font;
		label_style_shad.fontSize = (int)generalText;
		label_style_shad.normal.textColor = Color.black;
		GUIStyle label_style_small = new GUIStyle();
		label_style_small.font = font;
		label_style_small.fontSize = (int)generalText03;
		label_style_small.normal.textColor = Color.white;
		GUIStyle label_style_small_shad = new GUIStyle();
		label_style_small_shad.font = font;
		label_style_small_shad.fontSize = (int)generalText03;
		label_style_small_shad.normal.textColor = Color.black;
		GUIStyle label_style_tiny = new GUIStyle();
		label_style_tiny.font = font;
		label_style_tiny.fontSize = (int)generalText02;
		label_style_tiny.normal.textColor = Color.white;
		GUIStyle label_style_dayCount = new GUIStyle();
		label_style_dayCount.font = font;
		label_style_dayCount.fontSize = (int)generalText04;
		label_style_dayCount.normal.textColor = Color.white;
		GUIStyle label_style_dayCount_shad = new GUIStyle();
		label_style_dayCount_shad.font = font;
		label_style_dayCount_shad.fontSize = (int)generalText04;
		label_style_dayCount_shad.normal.textColor = Color.black;
		GUIStyle label_style_coins = new GUIStyle();
		label_style_coins.font = font;
		label_style_coins.fontSize = (int)generalText05;
		label_style_coins.normal.textColor = Color.white;
		GUIStyle label_style_coins_shad = new GUIStyle();
		label_style_coins_shad.font = font;
		label_style_coins_shad.fontSize = (int)generalText05;
		label_style_coins_shad.normal.textColor = Color.black;


		//dayCount text
		GUI.Label (new Rect ((int)dayCountTextShadowX, (int)dayCountTextShadowY, (int)coinTextX, (int)coinTextY), dayCountText, label_style_coins_shad);
		// The black day-count label is drawn first so the white one, offset up and left, lies on
		// top of it.
		GUI.Label (new Rect ((int)dayCountTextShadowAdX, (int)dayCountTextShadowAdY, (int)coinTextX, (int)coinTextY), dayCountText, label_style_coins);


		//paused game
		if (backButtonPressed) {

			// Called on every OnGUI pass while paused, so the game stays paused until Continue
			// clears backButtonPressed.
			game.pauseGame ();
			GUI.DrawTexture (new Rect ((int)endGameBoxX, (int)endGameBoxY, (int)endGameBoxWidth, (int)endGameBoxHeight), endGameBox);

			GUI.Label (new Rect ((int)dayCountTextX1, (int)dayCountTextY1, (int)coinTextX, (int)coinTextY), " Game Paused!", label_style_coins_shad);
			GUI.Label (new Rect ((int)dayCountTextX2, (int)dayCountTextY2, (int)coinTextX, (int)coinTextY), " Game Paused!", label_style_coins);
			// Sound toggle: flips the texture, the stored "Audio" preference and game.audioBool
			// together so the setting persists across sessions.
			if (GUI.Button (new Rect ((int)endGameHighScoreX, (int)endGameHighScoreY, (int)playerUIX, (int)playerUIY), CurrentSoundBtn, GUIStyle.none)) {
				// toggled stops the second branch from undoing the first within the same click.
				bool toggled = false;
				if (soundSetOn == true && toggled == false) { 
					CurrentSoundBtn = soundOff;
					PlayerPrefs.SetString("Audio", "false"); 
					game.audioBool = false;
					soundSetOn = false;
					toggled = true;
				}
					
				if (soundSetOn == false && toggled == false) { 
					CurrentSoundBtn = soundOn;
					PlayerPrefs.SetString("Audio", "true"); 
					game.audioBool = true;
					soundSetOn = true;
					toggled = true;
				}



			}
			// Continue resumes play and hides the pause box on the next OnGUI call.
			if (GUI.Button (new Rect ((int)endGameShareScoreX, (int)endGameMainMenuY, (int)endGameNewGameWidth, (int)endGameNewGameHeight), endGameShareScore, GUIStyle.none)) {
				backButtonPressed = false;
				game.continueGame ();
			}
			GUI.Label (new Rect ((int)endGameMainMenuTextX, (int)endGameMainMenuTextY, (int)endOverTextX, (int)endOverTextY), " Continue", label_style_tiny);

			// Static fields survive scene loads in Unity, so every class's statics are cleared
			// before returning to the main menu; resetStaticVars here is this class's own.
			if (GUI.Button (new Rect ((int)endGameNewGameX, (int)endGameMainMenuY, (int)endGameNewGameWidth, (int)endGameNewGameHeight), endGameHighScores, GUIStyle.none)) {
				game.resetStaticVars ();
				hobo.resetStaticVars ();
				enemyhobo.resetStaticVars ();
				pedestriannew.resetStaticVars ();
				TrashBin.resetStaticVars ();
				resetStaticVars ();
				Application.LoadLevel ("mainmenu");
			}
			GUI.Label (new Rect ((int)endGameHighScoreTextX, (int)endGameHighScoreTextY, (int)endOverTextX, (int)endOverTextY), " Main Menu", label_style_tiny);
		}


		// Drawn whenever the game has ended, and on top of the pause box if both are active.
		if (displayEndGame == true) {
			// Disables the upgrade button's effect while the end screen is shown.
			game.button1enabled = false;
			GUI.DrawTexture(new Rect((int)endGameBoxX,(int)endGameBoxY,(int)endGameBoxWidth,(int)endGameBoxHeight),endGameBox);

			//start new game button
			if (GUI.Button (new Rect ((int)endGameNewGameX, (int)endGameNewGameY, (int)endGameNewGameWidth, (int)endGameNewGameHeight), endGameNewGame, GUIStyle.none)) {
				game.resetStaticVars ();
				hobo.resetStaticVars ();
				enemyhobo.resetStaticVars ();
				pedestriannew.resetStaticVars ();
				TrashBin.resetStaticVars ();
				resetStaticVars ();
				// Reloads the current scene by index for a fresh run, after clearing statics for
				// the same reason as the main-menu path.
				Application.LoadLevel (Application.loadedLevel);
			}
			GUI.Label (new Rect ((int)endGameNewGameTextX, (int)endGameNewGameTextY, (int)endOverTextX, (int)endOverTextY), "New Game", label_style_tiny);


			if (GUI.Button (new Rect ((int)endGameShareScoreX, (int)endGameNewGameY, (int)endGameNewGameWidth, (int)endGameNewGameHeight), endGameMainMenu, GUIStyle.none)) {
				game.resetStaticVars ();
				hobo.resetStaticVars ();
				enemyhobo.resetStaticVars ();
				pedestriannew.resetStaticVars ();
				TrashBin.resetStaticVars ();
				resetStaticVars ();
				Application.LoadLevel ("mainmenu");
			}
			GUI.Label (new Rect ((int)endGameMainMenuX, (int)endGameFbTextY, (int)endOverTextX, (int)endOverTextY), "Main Menu", label_style_tiny);



			// Posts the stored high score and a wall post; if no session exists, logs in first and
			// posts from the login callback instead.
			if (GUI.Button (new Rect ((int)endGameShareScoreX, (int)endGameMainMenuY, (int)endGameNewGameWidth, (int)endGameNewGameHeight), endGameShareScore, GUIStyle.none)) {
				if (!FacebookManager.Instance.LoggedIn) {
					FacebookManager
						.Instance
						.Login (
							"email,publish_actions", () => {
						// The callback rechecks LoggedIn because it can run after a login that did
						// not succeed.
						if (FacebookManager.Instance.LoggedIn) {
							GameObject[] gos = FindObjectsOfType<GameObject> ();
							foreach (GameObject g in gos) {
								// Broadcasts the login to every GameObject in the scene;
								// DontRequireReceiver lets objects without an OnFacebookLogin
								// method ignore it.
								g.SendMessage ("OnFacebookLogin", SendMessageOptions.DontRequireReceiver);
							}
							FacebookManager
								.Instance
								.PostScore (
									PlayerPrefs.GetFloat ("High Score"),
									() => {
							},
									reason => {
							});
							FacebookManager.Instance.PostToWall (PlayerPrefs.GetFloat ("High Score"));
						}
					},
					reason => {
					});
				}
				// Covers the case where a session already existed when the button was clicked.
				if (FacebookManager.Instance.LoggedIn) {
					FacebookManager
						.Instance
						.PostScore (
							PlayerPrefs.GetFloat ("High Score"),
							() => {
					},
							reason => {
					});
					FacebookManager.Instance.PostToWall (PlayerPrefs.GetFloat ("High Score"));
				}
			}
			GUI.Label(new Rect ((int)endGameMainMenuTextX, (int)endGameMainMenuTextY, (int)endOverTextX, (int)endOverTextY), "Share Score", label_style_tiny);

			// Opens the leaderboard object, hides the end box and sets health to 99 before posting
			// the score, logging in first when needed.
			if (GUI.Button (new Rect ((int)endGameNewGameX, (int)endGameMainMenuY, (int)endGameNewGameWidth, (int)endGameNewGameHeight), endGameHighScores, GUIStyle.none)) {
				if (!FacebookManager.Instance.LoggedIn) {
					FacebookManager
						.Instance
						.Login (
							"email,publish_actions", 
							() => {
						if (FacebookManager.Instance.LoggedIn) {
							GameObject[] gos = FindObjectsOfType<GameObject> ();
							foreach (GameObject g in gos) {
								g.SendMessage ("OnFacebookLogin", SendMessageOptions.DontRequireReceiver);
							}
							leaderboardObject.SetActive (true);
							displayEndGame = false;
							// Sets health to 99 while the leaderboard is open, so the health bar
							// shows a full-range frame instead of the empty one.
							game.globalHealth = 99;
							FacebookManager
								.Instance
								.PostScore (
									PlayerPrefs.GetFloat ("High Score"),
									() => {
							},
									reason => {
							});
						}
					},
					reason => {
					});
				}
				if (FacebookManager.Instance.LoggedIn) {
					leaderboardObject.SetActive (true);
					displayEndGame = false;
					game.globalHealth = 99;
					FacebookManager
						.Instance
						.PostScore (
							PlayerPrefs.GetFloat ("High Score"),
							() => {
					},
							reason => {
					});
				}
			}
			GUI.Label(new Rect ((int)endGameHighScoreTextX, (int)endGameHighScoreTextY, (int)endOverTextX, (int)endOverTextY), "High Scores", label_style_tiny);

			// game.endScore and game.previousBest are shown as day counts.
			GUI.Label (new Rect ((int)endTextX, (int)endTextY, (int)endOverTextX, (int)endOverTextY), "You Survived " + game.endScore.ToString () + " Days", label_style);
			GUI.Label (new Rect ((int)endTextX, (int)endText2Y, (int)endOverTextX, (int)endOverTextY), "Your best score is " + game.previousBest.ToString () + " Days", label_style);

			GUI.Label (new Rect ((int)dayCountTextX1, (int)dayCountTextY1, (int)coinTextX, (int)coinTextY), "Your Hobo Died!", label_style_coins_shad);
			GUI.Label (new Rect ((int)dayCountTextX2, (int)dayCountTextY2, (int)coinTextX, (int)coinTextY), "Your Hobo Died!", label_style_coins);
		}
	

		//coin count
		if (GUI.Button (new Rect ((int)coinImageX, (int)coinImageY, (int)coinTextX, (int)coinTextY), coinlarge, GUIStyle.none)) {

		}
		GUI.Label(new Rect((int)coinCountTextShadowX, (int)coinCountTextShadowY, (int)coinTextX, (int)coinTextY), text, label_style_dayCount_shad);
		GUI.Label(new Rect((int)coinCountTextX, (int)coinCountTextY, (int)coinTextX, (int)coinTextY), text, label_style_dayCount);

		//health bar
		int healthnumber = (int)Mathf.Round (game.globalHealth / 4);
		switch (healthnumber) {
		case 1:
			// Each case draws its frame as a borderless button in the same rectangle; only the
			// texture differs.
			GUI.Button (new Rect ((int)healthBarX, (int)healthBarY, (int)healthBarWidth, (int)healthBarHeight), health01, GUIStyle.none);
			break;
		case 2:
			GUI.Button (new Rect ((int)healthBarX, (int)healthBarY, (int)healthBarWidth, (int)healthBarHeight), health02, GUIStyle.none);
			break;
		case 3:
			GUI.Button (new Rect ((int)healthBarX, (int)healthBarY, (int)healthBarWidth, (int)healthBarHeight), health03, GUIStyle.none);
			break;
		case 4:
			GUI.Button (new Rect ((int)healthBarX, (int)healthBarY, (int)healthBarWidth, (int)healthBarHeight), health04, GUIStyle.none);
			break;
		case 5:
			GUI.Button (new Rect ((int)healthBarX, (int)healthBarY, (int)healthBarWidth, (int)healthBarHeight), health05, GUIStyle.none);
			break;
		case 6:
			GUI.Button (new Rect ((int)healthBarX, (int)healthBarY, (int)healthBarWidth, (int)healthBarHeight), health06, GUIStyle.none);
			break;
		case 7:
			GUI.Button (new Rect ((int)healthBarX, (int)healthBarY, (int)healthBarWidth, (int)healthBarHeight), health07, GUIStyle.none);
			break;
		case 8:
			GUI.Button (new Rect ((int)healthBarX, (int)healthBarY, (int)healthBarWidth, (int)healthBarHeight), health08, GUIStyle.none);
			break;
		case 9:
			GUI.Button (new Rect ((int)healthBarX, (int)healthBarY, (int)healthBarWidth, (int)healthBarHeight), health09, GUIStyle.none);
			break;
		case 10:
			GUI.Button (new Rect ((int)healthBarX, (int)healthBarY, (int)healthBarWidth, (int)healthBarHeight), health10, GUIStyle.none);
			break;
		case 11:
			GUI.Button (new Rect ((int)healthBarX, (int)healthBarY, (int)healthBarWidth, (int)healthBarHeight), health11, GUIStyle.none);
			break;
		case 12:
			GUI.Button (new Rect ((int)healthBarX, (int)healthBarY, (int)healthBarWidth, (int)healthBarHeight), health12, GUIStyle.none);
			break;
		case 13:
			GUI.Button (new Rect ((int)healthBarX, (int)healthBarY, (int)healthBarWidth, (int)healthBarHeight), health13, GUIStyle.none);
			break;
		case 14:
			GUI.Button (new Rect ((int)healthBarX, (int)healthBarY, (int)healthBarWidth, (int)healthBarHeight), health14, GUIStyle.none);
			break;
		case 15:
			GUI.Button (new Rect ((int)healthBarX, (int)healthBarY, (int)healthBarWidth, (int)healthBarHeight), health15, GUIStyle.none);
			break;
		case 16:
			GUI.Button (new Rect ((int)healthBarX, (int)healthBarY, (int)healthBarWidth, (int)healthBarHeight), health16, GUIStyle.none);
			break;
		case 17:
			GUI.Button (new Rect ((int)healthBarX, (int)healthBarY, (int)healthBarWidth, (int)healthBarHeight), health17, GUIStyle.none);
			break;
		case 18:
			GUI.Button (new Rect ((int)healthBarX, (int)healthBarY, (int)healthBarWidth, (int)healthBarHeight), health18, GUIStyle.none);
			break;
		case 19:
			GUI.Button (new Rect ((int)healthBarX, (int)healthBarY, (int)healthBarWidth, (int)healthBarHeight), health19, GUIStyle.none);
			break;
		case 20:
			GUI.Button (new Rect ((int)healthBarX, (int)healthBarY, (int)healthBarWidth, (int)healthBarHeight), health20, GUIStyle.none);
			break;
		case 21:
			GUI.Button (new Rect ((int)healthBarX, (int)healthBarY, (int)healthBarWidth, (int)healthBarHeight), health21, GUIStyle.none);
			break;
		case 22:
			GUI.Button (new Rect ((int)healthBarX, (int)healthBarY, (int)healthBarWidth, (int)healthBarHeight), health22, GUIStyle.none);
			break;
		case 23:
			GUI.Button (new Rect ((int)healthBarX, (int)healthBarY, (int)healthBarWidth, (int)healthBarHeight), health23, GUIStyle.none);
			break;
		case 24:
			GUI.Button (new Rect ((int)healthBarX, (int)healthBarY, (int)healthBarWidth, (int)healthBarHeight), health24, GUIStyle.none);
			break;
		case 25:
			GUI.Button (new Rect ((int)healthBarX, (int)healthBarY, (int)healthBarWidth, (int)healthBarHeight), health25, GUIStyle.none);
			break;
		default:
			GUI.Button (new Rect ((int)healthBarX, (int)healthBarY, (int)healthBarWidth, (int)healthBarHeight), health00, GUIStyle.none);
			break;

		}
		// The active power-up name is drawn twice, black then white, for the shadow effect.
		GUI.Label (new Rect ((int)powerUpX, (int)powerUpY, (int)upgradeButtonTextX, (int)upgradeButton02Y), "health", label_style);
		GUI.Label (new Rect ((int)powerUpShadowTextX, (int)powerUpShadowTextY, (int)upgradeButtonTextX, (int)upgradeButton02Y), game.activePowerUp, label_style_shad);
		GUI.Label (new Rect ((int)powerUpTextX, (int)powerUpTextY, (int)upgradeButtonTextX, (int)upgradeButton02Y), game.activePowerUp, label_style);
			
		//tap the cloud
		int fightNumber = (int)Mathf.Round (game.fightTap / 4);
		float cloudDivisor = 1.5f;
		// WorldToScreenPoint returns pixels with y measured from the bottom, while GUI rects
		// measure y from the top, hence Screen.height minus y below.
		Vector3 enemyHoboPos = camera.WorldToScreenPoint (enemyHobo.position);
		// The cloud is centered left of the enemy: at 1920 wide, an enemy at screen x 1000 puts
		// the cloud's left edge at 1000 − 180 = 820.
		int cloudX = (int)enemyHoboPos.x - (int)(0.09375f * Screen.width);
		int cloudY = Screen.height - (int)enemyHoboPos.y - (int)(0.18518518f * Screen.height);
		int cloudTextShadowX = (int)enemyHoboPos.x - (int)(0.0703125f * Screen.width);
		int cloudTextShadowY = Screen.height - (int)enemyHoboPos.y - (int)(0.18240741f * Screen.height);
		int cloudTextX = (int)enemyHoboPos.x - (int)(0.072916664f * Screen.width);
		int cloudTextY = Screen.height - (int)enemyHoboPos.y - (int)(0.17962962f * Screen.height);
		bool showText = true;

		// Index 26 selects the blank texture and hides the prompt; either check can set it, and
		// both paths give the same result.
		if (enemyhobo.AnimatorInt == 0 || game.gameOver) {
			fightNumber = 26;
			showText = false;

		}
		if (game.beginBumFight == false || enemyhobo.endFight == true) {
			fightNumber = 26;
			showText = false;
		}

	switch (fightNumber) {
		case 1:
			// The cloud is the health bar size divided by 1.5; the int cast applies before the
			// division, so the width is a float.
			GUI.Button (new Rect (cloudX, cloudY, (int)healthBarWidth / cloudDivisor, (int)healthBarHeight / cloudDivisor), tap01, GUIStyle.none);
			break;
		case 2:
			GUI.Button (new Rect (cloudX, cloudY, (int)healthBarWidth / cloudDivisor, (int)healthBarHeight / cloudDivisor), tap02, GUIStyle.none);
			break;
		case 3:
			GUI.Button (new Rect (cloudX, cloudY, (int)healthBarWidth / cloudDivisor, (int)healthBarHeight / cloudDivisor), tap03, GUIStyle.none);
			break;
		case 4:
			GUI.Button (new Rect (cloudX, cloudY, (int)healthBarWidth / cloudDivisor, (int)healthBarHeight / cloudDivisor), tap04, GUIStyle.none);
			break;
		case 5:
			GUI.Button (new Rect (cloudX, cloudY, (int)healthBarWidth / cloudDivisor, (int)healthBarHeight / cloudDivisor), tap05, GUIStyle.none);
			break;
		case 6:
			GUI.Button (new Rect (cloudX, cloudY, (int)healthBarWidth / cloudDivisor, (int)healthBarHeight / cloudDivisor), tap06, GUIStyle.none);
			break;
		case 7:
			GUI.Button (new Rect (cloudX, cloudY, (int)healthBarWidth / cloudDivisor, (int)healthBarHeight / cloudDivisor), tap07, GUIStyle.none);
			break;
		case 8:
			GUI.Button (new Rect (cloudX, cloudY, (int)healthBarWidth / cloudDivisor, (int)healthBarHeight / cloudDivisor), tap08, GUIStyle.none);
			break;
		case 9:
			GUI.Button (new Rect (cloudX, cloudY, (int)healthBarWidth / cloudDivisor, (int)healthBarHeight / cloudDivisor), tap09, GUIStyle.none);
			break;
		case 10:
			GUI.Button (new Rect (cloudX, cloudY, (int)healthBarWidth / cloudDivisor, (int)healthBarHeight / cloudDivisor), tap10, GUIStyle.none);
			break;
		case 11:
			GUI.Button (new Rect (cloudX, cloudY, (int)healthBarWidth / cloudDivisor, (int)healthBarHeight / cloudDivisor), tap11, GUIStyle.none);
			break;
		case 12:
			GUI.Button (new Rect (cloudX, cloudY, (int)healthBarWidth / cloudDivisor, (int)healthBarHeight / cloudDivisor), tap12, GUIStyle.none);
			break;
		case 13:
			GUI.Button (new Rect (cloudX, cloudY, (int)healthBarWidth / cloudDivisor, (int)healthBarHeight / cloudDivisor), tap13, GUIStyle.none);
			break;
		case 14:
			GUI.Button (new Rect (cloudX, cloudY, (int)healthBarWidth / cloudDivisor, (int)healthBarHeight / cloudDivisor), tap14, GUIStyle.none);
			break;
		case 15:
			GUI.Button (new Rect (cloudX, cloudY, (int)healthBarWidth / cloudDivisor, (int)healthBarHeight / cloudDivisor), tap15, GUIStyle.none);
			break;
		case 16:
			GUI.Button (new Rect (cloudX, cloudY, (int)healthBarWidth / cloudDivisor, (int)healthBarHeight / cloudDivisor), tap16, GUIStyle.none);
			break;
		case 17:
			GUI.Button (new Rect (cloudX, cloudY, (int)healthBarWidth / cloudDivisor, (int)healthBarHeight / cloudDivisor), tap17, GUIStyle.none);
			break;
		case 18:
			GUI.Button (new Rect (cloudX, cloudY, (int)healthBarWidth / cloudDivisor, (int)healthBarHeight / cloudDivisor), tap18, GUIStyle.none);
			break;
		case 19:
			GUI.Button (new Rect (cloudX, cloudY, (int)healthBarWidth / cloudDivisor, (int)healthBarHeight / cloudDivisor), tap19, GUIStyle.none);
			break;
		case 20:
			GUI.Button (new Rect (cloudX, cloudY, (int)healthBarWidth / cloudDivisor, (int)healthBarHeight / cloudDivisor), tap20, GUIStyle.none);
			break;
		case 21:
			GUI.Button (new Rect (cloudX, cloudY, (int)healthBarWidth / cloudDivisor, (int)healthBarHeight / cloudDivisor), tap21, GUIStyle.none);
			break;
		case 22:
			GUI.Button (new Rect (cloudX, cloudY, (int)healthBarWidth / cloudDivisor, (int)healthBarHeight / cloudDivisor), tap22, GUIStyle.none);
			break;
		case 23:
			GUI.Button (new Rect (cloudX, cloudY, (int)healthBarWidth / cloudDivisor, (int)healthBarHeight / cloudDivisor), tap23, GUIStyle.none);
			break;
        case 24:
			GUI.Button (new Rect (cloudX, cloudY, (int)healthBarWidth / cloudDivisor, (int)healthBarHeight / cloudDivisor), tap24, GUIStyle.none);
			break;
        case 25:
			GUI.Button (new Rect (cloudX, cloudY, (int)healthBarWidth / cloudDivisor, (int)healthBarHeight / cloudDivisor), tap25, GUIStyle.none);
			break;
		case 26:
			// Draws uiblank in the cloud's place while no fight is in progress.
			GUI.Button (new Rect (cloudX, cloudY, (int)healthBarWidth / cloudDivisor, (int)healthBarHeight / cloudDivisor), uiblank, GUIStyle.none);
			break;
		default:
			// Reached for fightTap values whose quarter rounds to 0 or above 26.
			GUI.Button (new Rect (cloudX, cloudY, (int)healthBarWidth / cloudDivisor, (int)healthBarHeight / cloudDivisor), tap00, GUIStyle.none);
			break;


		}



		// The black label is drawn first so the white one at its slightly offset position overlaps
		// it.
		if (showText) {
			GUI.Label (new Rect (cloudTextX, cloudTextY, (int)upgradeButtonTextX, (int)upgradeButton02Y), "tap the cloud", label_style_small_shad);
			GUI.Label (new Rect (cloudTextShadowX, cloudTextShadowY, (int)upgradeButtonTextX, (int)upgradeButton02Y), "tap the cloud", label_style_small);

		}


		// The grey texture only changes appearance; a click still sets game.button1pressed either
		// way.
		if (upgradebutton01grey == true) {
			upgradebutton01current = upgradebuttonGrey;
		}
		if (upgradebutton01grey == false) {
			upgradebutton01current = upgradebutton;
		}
		if (GUI.Button (new Rect ((int)upgradeButton01X, (int)upgradeButton01Y, (int)upgradeButton01Width, (int)upgradeButton01Height), upgradebutton01current, GUIStyle.none)) {
			// Sets a request flag that the game class acts on later, rather than performing the
			// upgrade here.
			game.button1pressed = true;
		}

		//buttons text
		GUI.Label(new Rect((int)upgradeButton01tlX , (int)upgradeButtonTextY, (int)upgradeButtonTextX, (int)upgradeButton02Y), btn1text1, label_style);
		GUI.Label(new Rect((int)upgradeButton01tlX, (int)upgradeButton02TextY, (int)upgradeButtonTextX, (int)upgradeButton02Y), btn1text2, label_style_small);

	

	}

	/// <summary>
	/// Clears the static flags, which would otherwise keep their values across scene loads; the
	/// button texts are left unchanged.
	/// </summary>
	public static void resetStaticVars()
	{
		upgradebutton01grey = false; 
		buttonOut = false;
		buttonIn = false;
		leaderboardBackButtonClicked = false;
	}

}
