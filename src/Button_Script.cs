/*
 * Handles the menu and in-race button presses, with each public method wired to one button. The
 * handlers set shared flags on StaticVariables, switch dialog objects on and off, save the chosen
 * bike in PlayerPrefs, or load scenes. Pausing sets Time.timeScale to 0, and the resume, replay,
 * next and menu buttons set it back to 1. Level changes increment StaticVariables.levelNo and pick
 * a background for that level. After a two-second coroutine they spawn the "Level" + number prefab
 * from Resources, or a coming-soon dialog past level 30. StaticVariables.levelObject keeps the
 * current level instance so that later buttons can destroy it.
 */
using UnityEngine;
using System.Collections;


public class Button_Script : MonoBehaviour {

	private AudioSource[] allAudioSources;
    CameraMover cam;
	/// <summary>
	/// Click sound taken from this GameObject in Start; every handler that plays a click depends on
	/// it.
	/// </summary>
	private AudioSource audio;
	/// <summary>
	/// mainDialog and bikeSelection are shown one at a time by the bike buttons; exitDialog is
	/// shown by exit and hidden by no.
	/// </summary>
	public GameObject exitDialog,mainDialog,bikeSelection;
    private RuntimePlatform platform = Application.platform;
	// Use this for initialization
	void Start () {
        audio = GetComponent<AudioSource>();
	}

	// Update is called once per frame
	void Update () {
		
	}
	public void raceBtnScript(){
		Application.LoadLevel(1);
		audio.Play();
        AdsManager.ShowAd();
	}

	public void bikeBtnScript(){
		audio.Play();
		mainDialog.SetActive (false);
		bikeSelection.SetActive (true);
        AdsManager.ShowAd();
    }

	public void backBtnScript(){
		audio.Play();
		mainDialog.SetActive (true);
		bikeSelection.SetActive (false);
	}

	public void selectBtnScript(){
		audio.Play();
		// Persists the index currently shown by Select_Bike_ under the bike key, so the choice
		// survives restarts.
		saveBike(StaticVariables.bikeKey,Select_Bike_.currentIndex);
		mainDialog.SetActive (true);
		bikeSelection.SetActive (false);
	}
    public void pauseBtnScript()
    {
        // Sets both flags before PauseScene freezes time; resumeBtnScript clears the same flags
        // and restores timeScale.
        StaticVariables.isPauseDialog = true;
        StaticVariables.isPause = true;
        PauseScene();
    }

	public void rateBtnScript(){
		audio.Play();
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.renrevel.Dirt.Bike.Driver.Race");
        AdsManager.ShowAd();
    }

	public void moreBtnScript(){
		audio.Play();
        Application.OpenURL("https://play.google.com/store/apps/developer?id=RenreVel Studios");
        AdsManager.ShowAd();
    }

	public void exitBtnScript(){
		audio.Play();
		exitDialog.SetActive(true);
	}

	public void yesBtnScript(){
		audio.Play();
		Application.Quit();
	}

	public void noBtnScript(){
		audio.Play();
		exitDialog.SetActive(false);
	}
    public void menuBtnScript()
    {
        // The click plays only when the game is not flagged as paused.
        if (!StaticVariables.isPause)
        {
            audio.Play();
        }
        // Time.timeScale is global and carries across scene loads, so it must be reset before
        // going back to scene 0.
        Time.timeScale = 1;
        StaticVariables.isPause = false;
        StaticVariables.isPauseDialog = false;
        StaticVariables.isLevelComp = false;
        StaticVariables.isLevelFail = false;
        StaticVariables.level1DefaultValue();
        StaticVariables.isBackKeyDialog = false;
        StaticVariables.isDialogShow = false;
        StaticVariables.level1DefaultValue();
		Application.LoadLevel(0);
        if (getSound(StaticVariables.soundKey) == 0)
        {
            StaticVariables.isPause = false;
        }
    }

    public void continueBtnScript()
    {
        // The level advances before setBackgroundImage so the background matches the new level;
        // going from 5 to 6 switches to bg1.
        StaticVariables.levelNo++;
        StaticVariables.isLevelComp = false;
        StaticVariables.isLevelFail = false;
        setBackgroundImage();
        if (!StaticVariables.isPause)
        {
            audio.Play();
        }
        StaticVariables.level1DefaultValue();
        // Moves the camera back to a fixed x position and keeps its y and z.
        Camera.main.transform.position = new Vector3(-17.8f, Camera.main.transform.position.y, Camera.main.transform.position.z);
        StartCoroutine(destroyDialog());
    }
    public void replayBtnScript()
    {
        Time.timeScale = 1;
        StaticVariables.isPause = false;
        StaticVariables.isPauseDialog = false;
        StaticVariables.isLevelComp = false;
        StaticVariables.isLevelFail = false;
        // isPause was cleared just above, so the click always plays on replay.
        if (!StaticVariables.isPause)
        {
            audio.Play();
        }
        StaticVariables.level1DefaultValue();
        // Removes the current level instance; levelNo is unchanged, so destroyDialog respawns the
        // same level.
        Destroy(StaticVariables.levelObject);
        StartCoroutine(destroyDialog());
    }

    public void nextBtnScript()
    {
        // Unlike continueBtnScript, this also restores time and clears the pause flags before
        // advancing.
        Time.timeScale = 1;
        Destroy(StaticVariables.levelObject);
        StaticVariables.levelNo++;
        StaticVariables.isPause = false;
        StaticVariables.isPauseDialog = false;
        setBackgroundImage();
        StaticVariables.isLevelComp = false;
        StaticVariables.isLevelFail = false;
        if (!StaticVariables.isPause)
        {
            audio.Play();
        }
        StaticVariables.level1DefaultValue();
        Camera.main.transform.position = new Vector3(-17.8f, Camera.main.transform.position.y, Camera.main.transform.position.z);
        StartCoroutine(destroyDialog());
    }

    public void resumeBtnScript()
    {
        Time.timeScale = 1;
        StaticVariables.isPause = false;
        StaticVariables.isPauseDialog = false;
    }

    private int getSound(string key)
    {
        return PlayerPrefs.GetInt(key);
    }
    void setBackgroundImage()
    {
        // Loads sprite "bg" plus the band index from Resources into the main camera's first child.
        Camera.main.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load("bg" + getBackgroundIndex(), typeof(Sprite)) as Sprite;
        // The camera's second child is visible only from level 21 onward.
        if (StaticVariables.levelNo < 21)
        {
            Camera.main.transform.GetChild(1).gameObject.SetActive(false);
        }
        else
        {
            Camera.main.transform.GetChild(1).gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Maps levelNo to bands of five: 1–5 gives 0, 6–10 gives 1, up to 26–30 giving 5; values above
    /// 30 also give 0.
    /// </summary>
    int getBackgroundIndex()
    {
        if (StaticVariables.levelNo <= 5)
        {
            return 0;
        }
        else if (StaticVariables.levelNo <= 10)
        {
            return 1;
        }
        else if (StaticVariables.levelNo <= 15)
        {
            return 2;
        }
        else if (StaticVariables.levelNo <= 20)
        {
            return 3;
        }
        else if (StaticVariables.levelNo <= 25)
        {
            return 4;
        }
        else if (StaticVariables.levelNo <= 30)
        {
            return 5;
        }
        return 0;
    }

	/// <summary>
	/// Each bike button writes a fixed index (0 to 4) straight to PlayerPrefs and returns to the
	/// main dialog without a click.
	/// </summary>
	public void bike1BtnScript(){
		PlayerPrefs.SetInt(StaticVariables.bikeKey,0);
		mainDialog.SetActive (true);
		bikeSelection.SetActive (false);
	}

	public void bike2BtnScript(){
		PlayerPrefs.SetInt(StaticVariables.bikeKey,1);
		mainDialog.SetActive (true);
		bikeSelection.SetActive (false);
	}

	public void bike3BtnScript(){
		PlayerPrefs.SetInt(StaticVariables.bikeKey,2);
		mainDialog.SetActive (true);
		bikeSelection.SetActive (false);
	}

	public void bike4BtnScript(){
		PlayerPrefs.SetInt(StaticVariables.bikeKey,3);
		mainDialog.SetActive (true);
		bikeSelection.SetActive (false);
	}

	public void bike5BtnScript(){
		PlayerPrefs.SetInt(StaticVariables.bikeKey,4);
		mainDialog.SetActive (true);
		bikeSelection.SetActive (false);
	}

    /// <summary>
    /// Waits two seconds, spawns the LevelSelection prefab, then destroys
    /// Game_Controller.destroyMenu.
    /// </summary>
    IEnumerator startRace()
    {
        yield return new WaitForSeconds(2);
        Instantiate(Resources.Load("LevelSelection"));
        Destroy(Game_Controller.destroyMenu);
    }
	void saveBike(string key,int value){
		PlayerPrefs.SetInt (key, value);
	}

	void PauseScene(){
		Time.timeScale = 0;
		StaticVariables.isPauseDialog = true;
	}

    /// <summary>
    /// Waits two seconds and then replaces StaticVariables.levelObject with the next level or the
    /// coming-soon dialog.
    /// </summary>
    private IEnumerator destroyDialog()
    {
        yield return new WaitForSeconds(2);
        // Continuing from level 30 makes levelNo 31, so the level object is destroyed and the
        // coming-soon dialog is shown.
        if (StaticVariables.levelNo > 30)
        {
            Destroy(StaticVariables.levelObject);
            StaticVariables.levelObject = Instantiate(Resources.Load("ComingSoon Dialog")) as GameObject;
        }
        else
        {
            Camera.main.transform.position = new Vector3(-17.8f, Camera.main.transform.position.y, Camera.main.transform.position.z);
            StaticVariables.levelObject = Instantiate(Resources.Load("Level" + StaticVariables.levelNo)) as GameObject;
        }
    }
	
}
