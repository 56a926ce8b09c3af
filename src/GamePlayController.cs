/*
 * Drives the button panels of the gameplay scene. Start hooks each button's click event to one of
 * five handlers, shows the game panel and hides the pause and game-over panels. Each handler finds
 * which button was clicked by comparing GameObject names with its own buttons, then changes
 * Time.timeScale, swaps panels or loads a scene by build index. Shooting and zooming are forwarded
 * to weaponManager by SendMessage. They work only while timeScale is exactly 1, which pausing sets
 * to 0 and the resume, replay and home paths set back.
 */
using UnityEngine;

public class GamePlayController : MonoBehaviour {

	public GameObject shootButton;
	public GameObject zoomButton;
	public GameObject pauseButton;
	public GameObject resumeButton;	
	public GameObject replayButton1;
	public GameObject replayButton3;
	public GameObject replayButton4;
	public GameObject nextStageButton;
	public GameObject replayButton2;
	public GameObject weaponManager; 
	public GameObject nextStageButton1;
	
	public GameObject pausePanel;
	public GameObject levelUpPanel;
	public GameObject gamePanel;
	public GameObject gameOverPanel;
	public GameObject gameFinishedPanel;
	
	public GameObject homeButton;
	public GameObject homeButton1;
	public GameObject homeButton3;
	public GameObject homeButton4;
	public GameObject homeButton2;

	/// <summary>
	/// Taken from this object's own AudioSource in Start, and played on zoom when sound is on.
	/// </summary>
	private AudioSource zoomSound;

	bool chkads;
	// Use this for initialization
	void Start () {
		
		zoomSound = transform.GetComponent<AudioSource>();
		// Buttons are grouped by panel, and each group shares one handler that tells its buttons
		// apart by name, so names within a group need to differ.
		UIEventListener.Get(zoomButton).onClick += MyClick;
		UIEventListener.Get(shootButton).onClick += MyClick;
		UIEventListener.Get(pauseButton).onClick += MyClick;
		
		UIEventListener.Get(resumeButton).onClick += pausePan;
		UIEventListener.Get(homeButton).onClick += pausePan; 
		
		UIEventListener.Get(replayButton1).onClick += gameOverPan;
		UIEventListener.Get(homeButton1).onClick += gameOverPan; 
		
		UIEventListener.Get(replayButton2).onClick += stageClearPan;
		UIEventListener.Get(homeButton2).onClick += stageClearPan; 
		UIEventListener.Get(nextStageButton).onClick += stageClearPan;
		
		UIEventListener.Get(replayButton3).onClick += levelUpPan;
		UIEventListener.Get(homeButton3).onClick += levelUpPan; 
		UIEventListener.Get(nextStageButton1).onClick += levelUpPan; 

		UIEventListener.Get(replayButton4).onClick += gameFinishedPan;
		UIEventListener.Get(homeButton4).onClick += gameFinishedPan; 


		// Clears the stored kill count each time this scene's controller starts.
		PlayerPrefs.SetInt("KilledEnemy", 0);
		
		gamePanel.SetActive (true);
		pausePanel.SetActive(false);
		gameOverPanel.SetActive (false);
		 

		 print ("Game Play panel");
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void MyClick(GameObject tempGO)
	{
		// The first name match wins, so a clicked object that shares a name with shootButton is
		// treated as a shot.
		if(tempGO.name == shootButton.name)
		{
			   if(Time.timeScale == 1)
			{
				weaponManager.SendMessage("Shoot", SendMessageOptions.DontRequireReceiver);
			}
		}
		else if(tempGO.name == zoomButton.name)
		{
			    if(Time.timeScale == 1)
			{
				// GetInt returns 0 for a missing key, so the zoom sound stays off until GameSound
				// is stored as nonzero.
				if(PlayerPrefs.GetInt("GameSound")==0)
					{
						zoomSound.Stop ();
					}
					else
					{
						zoomSound.Play();
					}

				// DontRequireReceiver means nothing is raised if weaponManager has no Zoom method.
				weaponManager.SendMessage("Zoom", SendMessageOptions.DontRequireReceiver);
			}
		}
		else if(tempGO.name == pauseButton.name && Time.timeScale==1)
		{
			// Pause stops time. Shoot, zoom and pause all need timeScale to be exactly 1, so they
			// stay disabled until resume or home sets it back.
			Time.timeScale =  0f ;
			pausePanel.SetActive (true);
			gamePanel.SetActive(false);
			print ("Pause Btn");
			AdsManager.Instance.ShowHeyzapp();
		}
	}


	void pausePan(GameObject pauseGo)
	{
	 if(pauseGo.name == resumeButton.name)
		{
			print ("Resume");
			Time.timeScale = 1f;
		}

		else if(pauseGo.name == homeButton.name)
		{
			print ("Home1");
			// Time.timeScale is global and is not reset by loading a scene, so it is set back to 1
			// here to keep the loaded scene from staying paused.
			Application.LoadLevel(1);
			Time.timeScale = 1f;
		}

		// Runs for any click routed here, so the game panel returns for both resume and home.
		pausePanel.SetActive (false);
		gamePanel.SetActive(true);
	}

	void gameOverPan(GameObject gameOv){
		print("game Over Panel xxxxxxxxxxxxxxxxx");
		
		if(chkads){
			chkads = false;
			print("game Over Panel");
			AdsManager.Instance.ShowInterstitial();
	 	}

		// Replay and home both load scene 1.
		if(gameOv.name == replayButton1.name)
		{
			print ("Replay");
		    Application.LoadLevel(1);
			Time.timeScale = 1f;
		}

	 else if(gameOv.name == homeButton1.name)
		{
			print ("Home");
			Application.LoadLevel(1);
			Time.timeScale = 1f;
		}
		gameOverPanel.SetActive (false);
	}


	void stageClearPan(GameObject nextGo)
	{
	 if(nextGo.name == replayButton2.name)
		{
			// Every branch sets the static LevelSwitch.checkad flag; only the next-stage branch
			// leaves the current scene loaded.
			LevelSwitch.checkad = true;
			Application.LoadLevel(1);
			Time.timeScale = 1f;
		}

		else if(nextGo.name == homeButton2.name)
		{
			LevelSwitch.checkad = true;
			Application.LoadLevel(1);
			Time.timeScale = 1f;
		}

		else if(nextGo.name == nextStageButton.name)
		{
			LevelSwitch.checkad = true;
			Time.timeScale = 1f;
		}


		levelUpPanel.SetActive (false);
	}

	void levelUpPan(GameObject nextGo){
		
		print("level up xxxxxxxxxx");
		
		if(chkads){
			chkads = false;
			print("level up");
			AdsManager.Instance.ShowInterstitial();
	 	}


	 // Replay loads scene 2, while home loads scene 1.
	 if(nextGo.name == replayButton3.name)
		{
			print ("Replay");
			Application.LoadLevel(2);
			Time.timeScale = 1f;
		}
		
		else if(nextGo.name == homeButton3.name)
		{
			print ("Home3");
			Application.LoadLevel(1);
			Time.timeScale = 1f;
		}

		else if(nextGo.name == nextStageButton1.name)
		{
			// Only restores time; this handler hides no panel.
			Time.timeScale = 1f;
		}
	}

	void gameFinishedPan(GameObject gameFinsh){
		print("game Finished xxxxxxxxxxxxxxxx");
		
		if(chkads){
			chkads = false;
			print("game Finished");
			AdsManager.Instance.ShowInterstitial();
			AdsManager.Instance.ShowUnityadd();
	 	}


	 if(gameFinsh.name == replayButton4.name)
		{
			print ("Replay");
		    Application.LoadLevel(1);
			Time.timeScale = 1f;
		}

	 else if(gameFinsh.name == homeButton4.name)
		{
			print ("Home2");
			Application.LoadLevel(1);
			Time.timeScale = 1f;
		}
		// The panel is hidden on every click, including one that matches neither button.
		gameFinishedPanel.SetActive (false);
	}
}
