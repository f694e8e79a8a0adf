/*
 * Runs the core loop of the play scene. Update reads and writes public static fields that other
 * components (hobo, enemyhobo, ui, hotdogstand) share, and coroutines restart themselves to drain
 * health every healthDecreaseTime seconds and to advance the day counter by 0.1 every ten seconds.
 * The upgrade button offers one power-up from six parallel lists. Buying it deducts coins, starts
 * a ten-second effect coroutine and schedules a random replacement. A fight is a tap bar,
 * fightTap, that decreaseTapBar lowers and that is settled at exactly 0 or 100. When health falls
 * below 1, time stops and the day count becomes the score, and a new best is saved and posted
 * through FacebookManager.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Facebook;

public class game : MonoBehaviour
{	
    //Overall Game Logic and Functions
    public static float enemyHoboFightDistance = 1.0f;
	/// <summary>
	/// Reassigned to this same value every frame after day 5, and again by resetStaticVars.
	/// </summary>
	public static float pedestrianBinPlaceUpper = 2.0f;
	public static float pedestrianBinPlaceLower = 4.0f;
	/// <summary>
	/// Raised by 1 per day step up to 20. It is forced to 11 every frame after day 5 while
	/// button1enabled is true, and set to 8 for the ten seconds of Puppy Eyes.
	/// </summary>
	public static int pedestrianSlapOrCoinUpper = 10;
	
	/// <summary>
	/// Coins per "coin" action in hobo. Update reassigns it every frame.
	/// </summary>
	public static int cpc = 1;
	/// <summary>
	/// Health added by a "food" action in hobo. Bin Raider makes it 20 for ten seconds.
	/// </summary>
	public static int hpc = 10;
	/// <summary>
	/// Health added by a "hotdog" action in hobo. Beggers Delight makes it 20 for ten seconds.
	/// </summary>
	public static int hotdoghpc = 10;
	/// <summary>
	/// hobo copies this into its own speed when created and after each slap, so a change such as
	/// Espresso's 7 reaches it only at those points.
	/// </summary>
	public static float hoboSpeed = 5.0f;
	public static float enemyHoboSpeed = 5.0f;
	/// <summary>
	/// Seconds between the 5-point health drains in updateHealth. Lead Belly makes it 10 for ten
	/// seconds.
	/// </summary>
	public static float healthDecreaseTime = 5.0f;
	/// <summary>
	/// Clamped to 0..100 near the end of Update, after that frame's game-over check.
	/// </summary>
	public static int globalHealth = 50;
	/// <summary>
	/// Seconds per 0.1-day step. WaitForSeconds uses scaled time, so one displayed day is ten
	/// steps, or 100 scaled seconds.
	/// </summary>
	private float dayIncreaseTime = 10.0f;
	/// <summary>
	/// Seconds between the 10-point drops of the fight tap bar.
	/// </summary>
	private float fightTapDecreaseTime = 3.0f;
    public static int coinCount = 0;
    public static bool button1enabled = true;
    public static bool button1pressed = false;
    public static bool button1got = false;
    public static bool button2pressed = false;
    public static bool button2got = false;
    public static bool button3pressed = false;
    public static bool button3got = false;
    private int powerUpCount;
    /// <summary>
    /// Index into the power-up lists of the entry shown on the upgrade button. It starts at 0.
    /// </summary>
    private int currentButton;
    /// <summary>
    /// The five lists are parallel: entry i of name, description, cost, trigger and bought together
    /// describe one power-up.
    /// </summary>
    private List<string> name = new List<string>();
    private List<string> description = new List<string>();
    private List<int> cost = new List<int>();
    private List<int> trigger = new List<int>();
    private List<bool> bought = new List<bool>();
    /// <summary>
    /// Fight bar, starting at 50. Update ends the fight only when it equals exactly 0 or 100.
    /// </summary>
    public static int fightTap = 50;
    public static bool beginBumFight = false;
    private bool tapDecreased = false;
    public static string endFightText;
    public static string dayCountText = "[DAY 0]";
    /// <summary>
    /// Day count in 0.1 steps. It drives difficulty after day 5 and becomes endScore at game over.
    /// </summary>
    private float dayCount;
    /// <summary>
    /// Keeps exactly one increaseDayCount pending. The coroutine clears the flag after its step, so
    /// the next frame starts another.
    /// </summary>
    private bool dayCountUpdated = false;
    private bool healthUpdated = false;
    public static bool gameOver = false;
    public static string activePowerUp = string.Empty;
    /// <summary>
    /// One-shot flag set at game over. The next Update records the score and clears it.
    /// </summary>
    private bool updateFBScores;
    /// <summary>
    /// Once true, Update sets timeScale to 0 every frame and increaseDayCount stops counting.
    /// </summary>
    private bool stopDayCountIncrease = false;
    public static bool pastDay5 = false;
    
    public static float endScore;
    public static float previousBest;
    
    public static bool audioBool = true;
    public static bool publicallyFighting = false;
    /// <summary>
    /// After day 5, values 0 to 2 give a 0.6 s tap drain and 3 gives 0.3 s. Other values leave the
    /// interval as it is.
    /// </summary>
    public static int makeAfterDay5FightHard = 0;
	
	/// <summary>
	/// Restores normal time and the upgrade button, seeds the High Score and Audio prefs, and
	/// copies the audio setting into audioBool. Failure callbacks of the Facebook calls ignore the
	/// reason. The last PostScore runs whatever the login state.
	/// </summary>
	void Start()
	{
        Time.timeScale = 1.0f;
        game.button1enabled = true;
        //Set HighScore for player if not set
        if (!PlayerPrefs.HasKey ("High Score"))
		{
            PlayerPrefs.SetFloat ("High Score", 0);
        }

        //Set Initial Sound for when Each level loaded
        if(!PlayerPrefs.HasKey("Audio"))
        {
            PlayerPrefs.SetString("Audio","true");
        }
        
        // A stored value other than "true" or "false" leaves audioBool unchanged.
        if (PlayerPrefs.GetString ("Audio") == "true")
        {
            audioBool = true;
        }
        if (PlayerPrefs.GetString ("Audio") == "false")
        {
            audioBool = false;
        }
        if (FacebookManager.Instance.LoggedIn){
        FacebookManager.Instance.PostScore(PlayerPrefs.GetFloat("High Score"), () => {
        },
        reason => {
            return;
        });

    }
        if (FacebookManager.Instance.LoggedIn){
            // Scans every entry and keeps the score of the one whose Id is the current user.
            // FBUserscore stays unchanged if none matches.
            FacebookManager.Instance.RequestScores(leaderboard => {
            foreach(LeaderboardEntry entry in leaderboard) {
            if(entry.Id == FacebookManager.Instance.UserID){
                FBUserscore = entry.Score;
            }
            }
                
            }, reason => {
            return;
        });

        }
        FacebookManager.Instance.PostScore(PlayerPrefs.GetFloat("High Score"), () => {
        },
        reason => {
            return;
        });
    }
    //FacebookStuff
        private List<LeaderboardEntry> mLeaderboard;
        private LeaderboardEntry currentNext;
        public float FBUserscore;
	
	void Update()
	{	
        // After day 5, and not while paused (pauseGame clears button1enabled), the whole game
        // speeds up with the day count: day 6.5 gives timeScale = 1 + 6.5/13 = 1.5.
        if(dayCount > 5 && button1enabled == true)
        {
        Time.timeScale = 1.0f + dayCount/13;
        // These assignments run every frame while past day 5. They take precedence over the shrink
        // in increaseDayCount and over Iron Fist's 6 s.
        if(makeAfterDay5FightHard == 0 || makeAfterDay5FightHard == 1 || makeAfterDay5FightHard == 2)
        {
        fightTapDecreaseTime = 0.6f;
        }
        if(makeAfterDay5FightHard == 3)
        {
        fightTapDecreaseTime = 0.3f;
        }
        pastDay5 = true;
        pedestrianBinPlaceUpper = 2.0f;
        pedestrianBinPlaceLower = 4.0f;
        pedestrianSlapOrCoinUpper = 11;
        }
        
        // Freezing timeScale also stalls every WaitForSeconds coroutine in this class.
        if (stopDayCountIncrease == true)
        {
            Time.timeScale = 0;
            gameOver = true;
        }
        
        // Runs one frame after death, because the flag is set later in Update. Example: dying at
        // day 7.3 with a stored best of 6.1 sets previousBest to 6.1, then saves and posts 7.3.
        if (updateFBScores == true)
        {
            endScore = dayCount;
            previousBest = PlayerPrefs.GetFloat("High Score");
            if(endScore > PlayerPrefs.GetFloat("High Score"))
            {
                PlayerPrefs.SetFloat ("High Score", endScore);
                FacebookManager.Instance.PostScore(endScore, () => {
                },
                reason => {
                return;
                });
            }
        updateFBScores = false;
        }
        
        // Health below 1 ends the game. A value of exactly 1 triggers neither branch, so gameOver
        // keeps its value.
        if(globalHealth < 1)
		{
            gameOver = true;
            updateFBScores = true;
            stopDayCountIncrease = true;
		}		
		if(globalHealth > 1)
		{
            gameOver = false;
		}

		if (!dayCountUpdated)
		{
            StartCoroutine (increaseDayCount());
            dayCountUpdated = true;
        }

        if (!healthUpdated)
		{ 
            StartCoroutine (updateHealth());
            healthUpdated = true;
        }
        // Builds the six-entry catalogue on the first frame. powerUpCount then equals 6, so it is
        // never added again. This must run before the label code below indexes the lists.
        if (powerUpCount == 0)
        {
        name.Add("Lead Belly");
        description.Add("Less hunger, lose health slower");
        cost.Add(5);
        trigger.Add(1);
        bought.Add(false);
        powerUpCount = powerUpCount + 1;
        
        name.Add("Iron Fist");
        description.Add("Make fights easier");
        cost.Add(5);
        trigger.Add(2);
        bought.Add(false);
        powerUpCount = powerUpCount + 1;
        
        name.Add("Puppy Eyes");
        description.Add("More likely to coins");
        cost.Add(5);
        trigger.Add(3);
        bought.Add(false);
        powerUpCount = powerUpCount + 1;
        
        name.Add("Beggers Delight");
        description.Add("More health from hot dogs");
        cost.Add(5);
        trigger.Add(4);
        bought.Add(false);
        powerUpCount = powerUpCount + 1;
        
        name.Add("Bin Raider");
        description.Add("Bins give more health");
        cost.Add(5);
        trigger.Add(5);
        bought.Add(false);
        powerUpCount = powerUpCount + 1;
        
        name.Add("Espresso");
        description.Add("Run faster");
        cost.Add(5);
        trigger.Add(6);
        bought.Add(false);
        powerUpCount = powerUpCount + 1;
        }
        // The label shows the current power-up and its price, or "Got" while button1got is set
        // after a purchase.
        ui.btn1text1 = name[currentButton] + " - " + cost[currentButton].ToString() + "c";
        if(button1got == true)
        {
        ui.btn1text1 = name[currentButton] + " - Got";
        }
        ui.btn1text2 = description[currentButton];
        
        // These two conditions are exact complements, so exactly one branch sets the grey flag
        // each frame.
        if(bought[currentButton] || cost[currentButton] > coinCount)
        {
        ui.upgradebutton01grey = true;
        }
        if(!bought[currentButton] && cost[currentButton] <= coinCount)
        {
        ui.upgradebutton01grey = false;
        }
		// A press is consumed in any frame it is handled, bought or not. While button1enabled is
		// false it is left pending, so a press made during a pause is handled on resume.
		if (button1pressed && button1enabled)
		{
			if(!bought[currentButton] && cost[currentButton] <= coinCount)
			{
                ui.upgradebutton01grey = true;
                button1got = true;
				// The trigger value 1..6, not the list position, picks the effect coroutine.
				switch (trigger[currentButton])
   				{
   				case 1:
					StartCoroutine(leadBelly());
					break;
				case 2:
					StartCoroutine(ironFist());
					break;
				case 3:
					StartCoroutine(puppyEyes());
					break;
				case 4:
					StartCoroutine(beggersDelight());
					break;
				case 5:
					StartCoroutine(binRaider());
					break;
				case 6:
					StartCoroutine(espresso());
					break;
   				default:
					break;
				}
                ui.buttonOut = true;
                bought[currentButton] = true;
                // Example: with 12 coins, buying a 5-coin power-up leaves 7.
                coinCount = coinCount - cost[currentButton];
                StartCoroutine(unlockNextPowerup());
			}
			
		button1pressed = false;
		}
		
		// The integer Random.Range excludes its upper bound, so this always yields 1.
		cpc = Random.Range(1, 2);
		// The clamp comes after the game-over check, so a negative value still ends the game
		// before it is raised to 0.
		if(globalHealth < 0)
		{	
			globalHealth = 0;
		}
		
		if(globalHealth > 100)
		{
			globalHealth = 100;
		}
		
		// Only one decreaseTapBar is pending at a time. When tapDecreased clears, the bar loses 10
		// every fightTapDecreaseTime seconds for as long as the fight lasts.
		if(beginBumFight == true && tapDecreased == false)
		{
			StartCoroutine(decreaseTapBar());
			tapDecreased = true;
		}
		
		// A win pays 5 coins and a loss costs 20 health. Both reset the bar to 50 and set
		// enemyhobo.endFight. From 50, steps of 10 land exactly on 0.
		if(fightTap == 100)
		{
			endFightText = "YOU WON!";
			game.beginBumFight = false;
			game.fightTap = 50;
			enemyhobo.endFight = true;
			game.coinCount = game.coinCount + 5;
		}
		
		if(fightTap == 0)
		{
			endFightText = "YOU LOST!";
			game.beginBumFight = false;
			game.fightTap = 50;
			enemyhobo.endFight = true;
			game.globalHealth = game.globalHealth - 20;
		}
	}
	
	/// <summary>
	/// Waits one interval, then drops the bar by 10 if it is above 0, and frees Update to schedule
	/// the next drop.
	/// </summary>
	IEnumerator decreaseTapBar() 
    { 
    yield return new WaitForSeconds(fightTapDecreaseTime);
    if(fightTap > 0)
    {
    fightTap = fightTap - 10;
    }
    tapDecreased = false;
    }
    
    /// <summary>
    /// Adds 0.1, then rounds to one decimal (Pow(10, 1) is 10) so float drift does not show, e.g.
    /// "[DAY 2.3]" rather than 2.2999. After game over it does nothing and leaves dayCountUpdated
    /// true, so no further step starts.
    /// </summary>
    IEnumerator increaseDayCount() 
    { 
    yield return new WaitForSeconds(dayIncreaseTime); 
    if(stopDayCountIncrease == false)
    {
    dayCount = dayCount + 0.1f;
    dayCount = Mathf.Round(dayCount*Mathf.Pow(10, 1))/10;
    dayCountText = "[DAY "+dayCount.ToString()+"]";
    dayCountUpdated = false;
    
    // Shrinks only when already under 0.3 s: 0.25 becomes 0.225.
    if(fightTapDecreaseTime < 0.3f)
    {
    fightTapDecreaseTime = fightTapDecreaseTime / 100 * 90;
    }
    if(pedestrianSlapOrCoinUpper < 20)
    {
    pedestrianSlapOrCoinUpper = pedestrianSlapOrCoinUpper + 1;
    }
    // Sequence 1.0, 1.1, 1.21 and so on, stopping after the first value at or above 2.
    if(enemyHoboFightDistance < 2)
    {
    enemyHoboFightDistance = enemyHoboFightDistance / 100 * 110;
    }
    }
    }
	
	/// <summary>
	/// From 50 health with the default 5 s interval, ten drains, or 50 scaled seconds without food,
	/// bring health to 0.
	/// </summary>
	IEnumerator updateHealth() 
	{ 
	yield return new WaitForSeconds(healthDecreaseTime);
    globalHealth = globalHealth - 5;
	healthUpdated = false;
	}
    
    /// <summary>
    /// Static fields outlive a scene load, so this restores their starting values.
    /// makeAfterDay5FightHard, audioBool and endFightText are left as they are.
    /// </summary>
    public static void resetStaticVars()
    {
    publicallyFighting = false;
    pastDay5 = false;
    enemyHoboFightDistance = 1.0f;
	pedestrianBinPlaceUpper = 2.0f;
	pedestrianBinPlaceLower = 4.0f;
	pedestrianSlapOrCoinUpper = 10;
	
	cpc = 1;
	hpc = 10;
	hotdoghpc = 10;
	hoboSpeed = 5.0f;
	enemyHoboSpeed = 5.0f;
	healthDecreaseTime = 5.0f;
    coinCount = 0;
	globalHealth = 50;
    button1pressed = false;
    button1got = false;
    button2pressed = false;
    button2got = false;
    button3pressed = false;
    button3got = false;
    fightTap = 50;
    beginBumFight = false;
    dayCountText = "[DAY 0]";
    gameOver = false;
    activePowerUp = string.Empty;
    endScore = 0.0f;
    previousBest = 0.0f;
    button1enabled = true;
    }
    
    /// <summary>
    /// Doubles the drain interval for ten seconds, then sets the fixed 5 s rather than any earlier
    /// value.
    /// </summary>
    private IEnumerator leadBelly()
    {
        healthDecreaseTime = 10.0f;
        activePowerUp = "[Lead Belly]";
        yield return new WaitForSeconds(10f);
        activePowerUp = string.Empty;
        healthDecreaseTime = 5.0f;
    }
    
    /// <summary>
    /// Saves the current interval and puts it back after ten seconds, overwriting any change made
    /// meanwhile.
    /// </summary>
    private IEnumerator ironFist()
    {
        float previousTapDecTime = fightTapDecreaseTime;
        fightTapDecreaseTime = 6.0f;
        activePowerUp = "[Iron Fist]";
        yield return new WaitForSeconds(10f);
        activePowerUp = string.Empty;
        fightTapDecreaseTime = previousTapDecTime;
    }
    
    /// <summary>
    /// Saves the current limit, uses 8 for ten seconds, then puts the saved value back.
    /// </summary>
    private IEnumerator puppyEyes()
    {
        int pedestrianSlapPrevious = pedestrianSlapOrCoinUpper;
        pedestrianSlapOrCoinUpper = 8;
        activePowerUp = "[Puppy Eyes]";
        yield return new WaitForSeconds(10f);
        activePowerUp = string.Empty;
        pedestrianSlapOrCoinUpper = pedestrianSlapPrevious;
    }
    
    private IEnumerator beggersDelight()
    {
        hotdoghpc = 20;
        activePowerUp = "[Beggers Delight]";
        yield return new WaitForSeconds(10f);
        activePowerUp = string.Empty;
        hotdoghpc = 10;
    }
    
    private IEnumerator binRaider()
    {
        hpc = 20;
        activePowerUp = "[Bin Raider]";
        yield return new WaitForSeconds(10f);
        activePowerUp = string.Empty;
        hpc = 10;
    }
    private IEnumerator espresso()
    {
        hoboSpeed = 7.0f;
        activePowerUp = "[Espresso]";
        yield return new WaitForSeconds(10f);
        hoboSpeed = 5.0f;
        activePowerUp = string.Empty;
        
    }
    
    /// <summary>
    /// After 10 to 19 whole seconds (the integer Range excludes 20), clears the shown power-up's
    /// bought flag and picks a new index. It rerolls once on a repeat, so a repeat can still occur.
    /// Then it tells ui to bring the button back in.
    /// </summary>
    private IEnumerator unlockNextPowerup()
    {
        float refreshTime = Random.Range(10, 20);
        yield return new WaitForSeconds(refreshTime);
        
        int previousButton = currentButton;
        bought[currentButton] = false;
        
        currentButton = Random.Range(0, powerUpCount);
        if(previousButton == currentButton)
        {
        currentButton = Random.Range(0, powerUpCount);
        }
        
        button1got = false;
        
        ui.buttonIn = true;
        
        
    }
    
    /// <summary>
    /// Clearing button1enabled also stops Update's day-5 timeScale override, which would otherwise
    /// undo the pause.
    /// </summary>
    public static void pauseGame()
    {
        Time.timeScale = 0.0f;
        hobo.shake = false;
        enemyhobo.shake = false;
        button1enabled = false;
    }
    
    /// <summary>
    /// Sets timeScale to 1 even past day 5. Update's override raises it again on the next frame.
    /// </summary>
    public static void continueGame()
    {
        Time.timeScale = 1.0f;
        button1enabled = true;
    }
}
