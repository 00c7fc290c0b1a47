/*
 * Runs the HUD and stage flow of a timed round with six stages. Awake resets the PlayerPrefs keys
 * WavePoints, CurrentScore and BonusScore and applies the saved sound setting. Update moves to the
 * next stage once CurrentScore passes that stage's threshold: it activates one wavePoint object
 * and restarts the countdown. OnGUI draws the timer, score, pause, zoom and fire controls and the
 * pause, mission-complete and game-over overlays, and it works out the remaining time every pass
 * from startTime or waveStartTime, countDownSeconds and PausedTime. isPause, isGameOver and
 * lastWaveRemTime are public static, so other classes can read or set them.
 */
using UnityEngine;
using System.Text;

public class GameGUI1 : MonoBehaviour {
	
	// Use this for gui varibles
	public Texture2D cashBG;
	public Texture2D texCash;
	public GUIStyle texScope;
	public Texture2D timeBG;
	public Texture2D pauseBG;
	public Texture2D GameOverBG;
	public Texture2D dialogBG;
	public GUIStyle firebutton;
	private	bool istexFire;
	/// <summary>
	/// Set when the countdown reaches zero; being static it outlives a scene load, so the buttons
	/// that reload a scene clear it before loading.
	/// </summary>
	public static bool isGameOver=false;
	public GameObject wavePoint1;
	public GameObject wavePoint2;
	public GameObject wavePoint3;
	public GameObject wavePoint4;
	public GameObject wavePoint5;
	public GameObject wavePoint6;
	public GameObject[] enemyArrayWave4;
	public GameObject[] enemyArrayWave5;
	public GameObject[] enemyArrayWave6;
	
	public static bool isPause=false;
	
	private Rect rectFire;
	public GUISkin guiSkin;
	public  Texture2D transparentBG;
	private GunHanddle gunHanddle;
	private  int loop;
	
	private float countDownSeconds;
	private int displayMinutes;
	private float displaySeconds;
	private  float guiTime;
	private float startTime;
	private float restSeconds;
	private  float  roundedRestSeconds;
	private float waveStartTime;
	/// <summary>
	/// PauseStrt holds Time.time when a pause began; PausedTime adds up the paused seconds of the
	/// current stage, is added back to the remaining time, and is reset to 0 on each stage change.
	/// </summary>
	private float PauseStrt = 0f;
	private float PausedTime = 0f;
	/// <summary>
	/// Set to false after the first pause, so the interstitial shows only on the first pause while
	/// this component lives.
	/// </summary>
	private bool isPauseAds = true;
	public Texture2D missioncompleteBG;
	public static int lastWaveRemTime;
	
	private bool messioncomplete;
    public GameObject SoldierMan;
    public GameObject hideSniper;
    /// <summary>
    /// Shared by the mission-complete and game-over overlays, so at most one interstitial appears
    /// across both.
    /// </summary>
    private bool isdeathads = true;
	
	void Awake(){
		
		// Computed once from the screen size, so a later change of resolution does not move the
		// fire button.
		rectFire = new Rect(Screen.width - Screen.width*0.2f,Screen.height*0.6f, Screen.width*0.16f, Screen.height*0.25f);
		gunHanddle = GetComponent <GunHanddle>();
		
		// Every load starts at stage 1 with zero score and bonus.
		PlayerPrefs.SetInt("WavePoints", 1);
		PlayerPrefs.Save();
		PlayerPrefs.SetInt("CurrentScore", 0);
		PlayerPrefs.Save();
		PlayerPrefs.SetInt("BonusScore", 0);
		PlayerPrefs.Save();
		
		startTime = Time.time;
		
		
		// Any other stored Sound value leaves AudioListener.pause as it was.
		if(PlayerPrefs.GetString ("Sound")=="enabled")
		{
			AudioListener.pause = false;
		}
		if(PlayerPrefs.GetString ("Sound")=="muted")
		{
			AudioListener.pause = true;
		}		
	}
	
	void Start () {
		isPause=false;
		loop = 0;
		waveStartTime = 0;
		PauseStrt = 0;
		PausedTime = 0;
		// Stage 1 lasts 50 seconds, measured from startTime set in Awake.
		countDownSeconds = 50;
		Handheld.StopActivityIndicator();
		messioncomplete = false;
	}
	
	// Update is called once per frame
	void Update () {
		
				
		 // Each check needs both its score threshold and an exact WavePoints value, so each step
		 // runs at most once; WavePoints rises at once and the checks run in order, so a score
		 // jump can pass several stages in one frame. With CurrentScore 35 and WavePoints 1, this
		 // block sets 2, then the next one sees 2 and 35 > 30 and sets 3 with a 75-second
		 // countdown.
		 if(PlayerPrefs.GetInt("CurrentScore")>10 && PlayerPrefs.GetInt("WavePoints")==1)
	 	{
		 	waveStartTime = Time.time;
			PausedTime = 0f;
			countDownSeconds =65f;
			wavePoint1.SetActive(false);
			wavePoint2.SetActive(true);
			wavePoint3.SetActive(false);
			wavePoint4.SetActive(false);
			wavePoint5.SetActive(false);
			wavePoint6.SetActive(false);
			PlayerPrefs.SetInt("WavePoints", (PlayerPrefs.GetInt("WavePoints") + 1));
			PlayerPrefs.Save();
		 }
		
		if(PlayerPrefs.GetInt("CurrentScore")>30 && PlayerPrefs.GetInt("WavePoints")==2)
	 	{
			waveStartTime = Time.time;
			PausedTime = 0f;
			countDownSeconds = 75f;
			wavePoint1.SetActive(false);
			wavePoint2.SetActive(false);
			wavePoint3.SetActive(true);
			wavePoint4.SetActive(false);
			wavePoint5.SetActive(false);
			wavePoint6.SetActive(false);
			PlayerPrefs.SetInt("WavePoints", (PlayerPrefs.GetInt("WavePoints") + 1));
			PlayerPrefs.Save();
	     }
		
		if(PlayerPrefs.GetInt("CurrentScore")>55 && PlayerPrefs.GetInt("WavePoints")==3)
	 	{
			waveStartTime = Time.time;
			PausedTime = 0f;
			countDownSeconds =100f;
			wavePoint1.SetActive(false);
			wavePoint2.SetActive(false);
			wavePoint3.SetActive(false);
			wavePoint4.SetActive(true);
			wavePoint5.SetActive(false);
			wavePoint6.SetActive(false);
			PlayerPrefs.SetInt("WavePoints", (PlayerPrefs.GetInt("WavePoints") + 1));
			PlayerPrefs.Save();
	     }
		
		if(PlayerPrefs.GetInt("CurrentScore")>90 && PlayerPrefs.GetInt("WavePoints")==4)
	 	{
			waveStartTime = Time.time;
			PausedTime = 0f;
			countDownSeconds = 120f;
			wavePoint1.SetActive(false);
			wavePoint2.SetActive(false);
			wavePoint3.SetActive(false);
			wavePoint4.SetActive(false);
			wavePoint5.SetActive(true);
			wavePoint6.SetActive(false);
			PlayerPrefs.SetInt("WavePoints", (PlayerPrefs.GetInt("WavePoints") + 1));
			PlayerPrefs.Save();
	     }
		
		print ("current score ="+PlayerPrefs.GetInt("CurrentScore")+"wavepoint ="+PlayerPrefs.GetInt("WavePoints"));		
		
		if(PlayerPrefs.GetInt("CurrentScore")>135 && PlayerPrefs.GetInt("WavePoints")==5)
	 	{
			waveStartTime = Time.time;
			PausedTime = 0f;
			countDownSeconds =140f;
			wavePoint1.SetActive(false);
			wavePoint2.SetActive(false);
			wavePoint3.SetActive(false);
			wavePoint4.SetActive(false);
			wavePoint5.SetActive(false);
			wavePoint6.SetActive(true);
			PlayerPrefs.SetInt("WavePoints", (PlayerPrefs.GetInt("WavePoints") + 1));
			PlayerPrefs.Save();
	     }
		
		
		// The last step shows the mission-complete overlay instead of starting a countdown;
		// WavePoints becomes 7, so no check matches again, and the timer keeps counting the old
		// 140 seconds from the new waveStartTime.
		if(PlayerPrefs.GetInt("CurrentScore")>190 && PlayerPrefs.GetInt("WavePoints")==6)
		{
			waveStartTime = Time.time;
			PausedTime = 0f;
			messioncomplete = true;
			PlayerPrefs.SetInt("WavePoints", (PlayerPrefs.GetInt("WavePoints") + 1));
			PlayerPrefs.Save();
	     }
			
	}
	
	void OnGUI(){
		
		GUI.skin = guiSkin;
		GUI.DrawTexture(new Rect(Screen.width*0.43f, Screen.height*0.012f, Screen.width*0.13f, Screen.height*0.12f), timeBG);
	    GUI.Label(new Rect(Screen.width*0.46f, Screen.height*0.020f,Screen.width*0.12f, Screen.height*0.08f),string.Format("{0:00}:{1:00}", displayMinutes, displaySeconds),guiSkin.customStyles[16]);
		
		GUI.DrawTexture(new Rect(Screen.width*0.88f, Screen.height*0.008f,Screen.width*0.12f, Screen.height*0.12f), cashBG);
		GUI.Label(new Rect(Screen.width*0.92f,Screen.height*0.03f,Screen.width*0.08f,Screen.height*0.05f),"$ "+PlayerPrefs.GetInt("CurrentScore"),guiSkin.customStyles[1]);
		
		// Records when the pause began so that Resume can add the paused time back.
		if(GUI.Button(new Rect(Screen.width*0.02f, Screen.height*0.02f,Screen.width*0.08f, Screen.height*0.13f),string.Empty,guiSkin.customStyles[15])){
			isPause = true;
			PauseStrt = Time.time;	
		}
		
		if(!isPause && !isGameOver){
		 
			if(GUI.Button(new Rect(Screen.width*0.05f, Screen.height*0.65f,Screen.width*0.16f, Screen.height*0.25f),string.Empty,texScope)){
				gunHanddle.Zoom();
	           if(hideSniper.activeSelf)
			   {
				   hideSniper.SetActive(false);
			   }
			   else
			   {
				   hideSniper.SetActive(true);
			   }
			}
			
			if(GUI.Button(rectFire,string.Empty,guiSkin.customStyles[14]))
			{
			}
		   // Escape only pauses while play is running, not while paused or after game over.
		   if (Input.GetKey(KeyCode.Escape)){
		 		isPause = true;
				PauseStrt = Time.time;
			  }
		   
		}
		
		if(isPause == true)
		{
		  if(isPauseAds)
		  {
				AdsManager.ShowAdmobInterstitial();
			   isPauseAds = false;
		  }
		  GUI.DrawTexture(new Rect(Screen.width*0.0f, Screen.height*0.0f, Screen.width*1f, Screen.height*1f),dialogBG);
		  GUI.DrawTexture(new Rect(Screen.width*0.01f, Screen.height*0.02f, Screen.width*1, Screen.height*1f),pauseBG);
		  if( GUI.Button(new Rect(Screen.width*0.37f, Screen.height*0.34f, Screen.width*0.3f, Screen.height*0.23f),string.Empty,guiSkin.customStyles[7]))
		  {
			 isPause = false;
			 // Adds the length of this pause: paused at 20 s and resumed at 26 s adds 6 seconds to
			 // the remaining time.
			 PausedTime = Time.time - PauseStrt + PausedTime;
		  }
		 
		  if( GUI.Button(new Rect(Screen.width*0.17f, Screen.height*0.58f, Screen.width*0.3f, Screen.height*0.23f),string.Empty,guiSkin.customStyles[8]))
		  {
			isPause = false;
			// isPause is static and survives the reload, so it is cleared first.
			Application.LoadLevel(Application.loadedLevel);
		  }
		  
		  if(GUI.Button(new Rect(Screen.width*0.56f, Screen.height*0.58f, Screen.width*0.3f, Screen.height*0.23f),string.Empty,guiSkin.customStyles[9]))
		  {
			isPause = false;
			Application.LoadLevel(0);
		  }
		}
		
		if(messioncomplete == true)
		{
			// Zeroes the displayed timer while the overlay is up.
			displaySeconds = 0f;
			displayMinutes = 0;
			GUI.DrawTexture(new Rect(Screen.width*0.0f, Screen.height*0.0f, Screen.width*1f, Screen.height*1f),dialogBG);
		    GUI.DrawTexture(new Rect(Screen.width*0.0f, 0, Screen.width*1, Screen.height*1f),missioncompleteBG);
			if( GUI.Button(new Rect(Screen.width*0.6f, Screen.height*0.68f, Screen.width*0.2f, Screen.height*0.11f),string.Empty, guiSkin.customStyles[20]))
			{
				 messioncomplete = false;
				Application.LoadLevel(2);
			 }
		  
		     if( GUI.Button(new Rect(Screen.width*0.2f, Screen.height*0.68f, Screen.width*0.2f, Screen.height*0.11f),string.Empty,guiSkin.customStyles[9]))
		     {
			    messioncomplete = false;
			    Application.LoadLevel(0);
		     }
			 
			 if (isdeathads)
			 {
				 AdsManager.ShowAdmobInterstitial();
				 isdeathads = false;
			 }
		}
		
		if(isGameOver == true)
		{
			if(isdeathads)
			{
				AdsManager.ShowAdmobInterstitial();
			     isdeathads = false;
			}
			GUI.DrawTexture(new Rect(Screen.width*0.0f, Screen.height*0.0f, Screen.width*1f, Screen.height*1f),dialogBG);
		    GUI.DrawTexture(new Rect(Screen.width*0.01f, Screen.height*0.02f, Screen.width*1, Screen.height*1f),GameOverBG);
		  if( GUI.Button(new Rect(Screen.width*0.17f, Screen.height*0.5f, Screen.width*0.3f, Screen.height*0.23f),string.Empty,guiSkin.customStyles[8]))
		  {
			isGameOver = false;
			Application.LoadLevel(Application.loadedLevel);
		  }
		  
		  if( GUI.Button(new Rect(Screen.width*0.56f, Screen.height*0.5f, Screen.width*0.3f, Screen.height*0.23f),string.Empty,guiSkin.customStyles[9]))
		  {
			isGameOver = false;
			Application.LoadLevel(0);
		  }
	
		}
		
		// Stage 1 counts from startTime while the score is below 10, and later stages count from
		// waveStartTime. With CurrentScore exactly 10 and WavePoints 1, neither branch runs and
		// guiTime keeps its last value.
		if(PlayerPrefs.GetInt("CurrentScore")<10 && PlayerPrefs.GetInt("WavePoints")==1)
		{
	    	guiTime = Time.time - startTime;
		}
		else if(PlayerPrefs.GetInt("CurrentScore")>9 && PlayerPrefs.GetInt("WavePoints")>1)
		{
	    	guiTime = Time.time - waveStartTime;
		}
		// With countDownSeconds 65, 30.4 s since waveStartTime and PausedTime 6, restSeconds is
		// 40.6; the ceiling gives 41, shown as 00:41.
		restSeconds = countDownSeconds - guiTime + PausedTime;
		roundedRestSeconds = Mathf.CeilToInt(restSeconds);
		// The display updates only while not paused, so the timer stands still during a pause.
		if (roundedRestSeconds>0 && !isPause) {
            displaySeconds = roundedRestSeconds % 60;
            displayMinutes = (int)(roundedRestSeconds / 60);
		}else if (roundedRestSeconds == 0 && !isPause) {
			
			// Game over fires once the rounded remaining time is 0 and the game is not paused.
			isGameOver = true;
			displaySeconds = 0;
			displayMinutes = 0;
			
			// Keeps the best TotalScore, CurrentScore plus BonusScore, and writes it only when the
			// new value is higher; this runs on every OnGUI pass while the condition holds.
			if(PlayerPrefs.GetInt("TotalScore")< PlayerPrefs.GetInt ("CurrentScore")+PlayerPrefs.GetInt ("BonusScore"))
			{
				PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt ("CurrentScore")+PlayerPrefs.GetInt ("BonusScore"));
				PlayerPrefs.Save ();
			}
		}
		
		if(Hit_Body.showNextWave == true || Hit_Body.showFinalWave == true || Hit_Body.showGameEnd == true)
		{
		   // While any of the three Hit_Body flags is set, the rounded remaining seconds are
		   // copied into the static lastWaveRemTime on each pass.
		   lastWaveRemTime = (int)roundedRestSeconds;
		}
	}
}
