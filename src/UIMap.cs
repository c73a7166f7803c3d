/*
 * Runs the level-select map scene: it builds a fixed table of 50 levels, shows them 10 per page as
 * locked or unlocked buttons, and starts a chosen level. Start loads the saved player data,
 * restores the page from the sGlobal singleton and builds the table before any page is drawn,
 * because the paging code reads the table's length. Picking a level spends a life from the
 * LifeManager, copies that level's data into sGlobal for the next scene, and sets a short timer
 * that Update waits on before loading the "Loading" scene. The same scene also drives the life
 * sliders, the menu, out-of-lives, network-issue and high-score panels, and the rewarded ad that
 * gives back a life. Saved data is written through PPAccess before every scene change and when the
 * app quits or is paused.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

using UnityEngine.Advertisements;



public class UIMap : MonoBehaviour {

	/// <summary>
	/// Filled by SetLevels; the array index is the level number minus one, and the same index is
	/// used for PPAccess scores and sGlobal.LEVEL_Index.
	/// </summary>
	LevelStore[] Levels;
	/// <summary>
	/// Buttons per page and the length of the Buttons array, so a page shows at most 10 levels.
	/// </summary>
	int pageSize = 10;
	/// <summary>
	/// Zero-based page number, restored from sGlobal at Start and written back to sGlobal when a
	/// level is launched.
	/// </summary>
	int PageIndex;
	/// <summary>
	/// Together with listIndex, forms the half-open range of level indexes for the current page,
	/// recomputed by LoadPageLevels.
	/// </summary>
	int maxForPage;
	int listIndex;

	/// <summary>
	/// Found by tag in Start and read every frame by UpdatePowerCubes, so Start must run before the
	/// first Update.
	/// </summary>
	LifeManager Lives;

	/// <summary>
	/// Zero means no level has been requested yet; otherwise it is the Time.time at which Update
	/// loads the "Loading" scene.
	/// </summary>
	float ButtonDelayTimer;
	float ButtonDelay = 1.0f;

	public Renderer BottomBack;
	public Renderer TopBack;

	public Material[] MaterialsTop;
	public Material[] MaterialsBottom;

	public GameObject UnLockedButtonTemplate;
	public GameObject LockedButtonTemplate;
	public GameObject LevelPanel;

	/// <summary>
	/// The current page's instantiated buttons; slots past the last level stay empty.
	/// </summary>
	GameObject[] Buttons;

	public Slider LifeDisplay1;
	public Slider LifeDisplay2;
	public Slider LifeDisplay3;

	public GameObject PageUpButton;
	public GameObject PageDnButton;
	public GameObject MenuButton;

	public GameObject MenuPanel;
	public GameObject OutOfLivesPanel;
	public GameObject NetworkIssuePanel;
	public GameObject HighScoresPanel;

	public Text LivesMessageText;
	public Text HighScoresText;

	// Use this for initialization
	void Start () {

		//Gets our Player Preferences
		PPAccess.GetInstance().Load();


		// The page saved when a level was last launched, so returning to the map reopens the same
		// page.
		PageIndex = sGlobal.GetInstance().LEVEL_PageIndex;
		SwitchBackground(PageIndex);

		// Must run before LoadPageLevels and CheckPageButtons, which both read Levels.Length.
		SetLevels();

		Lives = (LifeManager)(GameObject.FindGameObjectWithTag("LifeManager")).GetComponent(typeof(LifeManager));

		LoadPageLevels();

		CheckPageButtons();
	}

	void Update () {

		// The nonzero check keeps the scene from loading before any level is picked. Example:
		// StartTimer at Time.time 12.3 sets 13.3, and the load starts on the first frame after
		// that.
		if (ButtonDelayTimer < Time.time && ButtonDelayTimer != 0){
			SceneManager.LoadScene("Loading");
		}

		// Escape saves the player data and returns to the main scene, like ExitMap.
		if (Input.GetKeyDown(KeyCode.Escape)) {
			PPAccess.GetInstance().Store();
			SceneManager.LoadScene("Main");
		}

		UpdatePowerCubes();
	}

	void StartTimer(){
		// ButtonDelay is 1 second, so the chosen level loads about one second after the press and
		// the button sound can play.
		ButtonDelayTimer = Time.time + ButtonDelay;
	}

	/// <summary>
	/// Acts as a toggle: a second press closes the menu. The level buttons and both page buttons
	/// are hidden while the menu is open.
	/// </summary>
	public void OpenMenu(){

		if (MenuPanel.activeSelf){
			CloseMenu();
		}else{
			MenuPanel.SetActive(true);
			LevelPanel.SetActive(false);
			PageDnButton.SetActive(false);
			PageUpButton.SetActive(false);
		}
	}

	public void CloseMenu(){
		MenuPanel.SetActive(false);
		LevelPanel.SetActive(true);
		// Restores only the page buttons that fit the current page, not both of them.
		CheckPageButtons();
	}


	public void LoadHangar(){
		PPAccess.GetInstance().Store();
		SceneManager.LoadScene("Hangar");
	}

	public void ExitMap(){
		PPAccess.GetInstance().Store();
		SceneManager.LoadScene("Main");
	}

	//Page up or down
	public void IncreasePage(){
		PageIndex++;
		SwitchBackground(PageIndex);
		GetComponent<AudioSource>().Play();
		// The page buttons are updated before the level buttons are rebuilt, and both use the new
		// PageIndex.
		CheckPageButtons();
		LoadPageLevels();
	}



	public void DecreasePage(){
		PageIndex--;
		SwitchBackground(PageIndex);
		GetComponent<AudioSource>().Play();
		CheckPageButtons();
		LoadPageLevels();
	}



	void CheckPageButtons(){

		// With 50 levels and 10 per page this is 5, so valid pages are 0 to 4 and the up button is
		// hidden on page 4. Integer division drops any partial last page.
		int MaxPageIndex = Levels.Length / pageSize;

		// Page 0 is tested first, so on the first page the down button is always hidden.
		if (PageIndex == 0){ //Bottom of list
			PageDnButton.SetActive(false);
			PageUpButton.SetActive(true);
		}else if (PageIndex == MaxPageIndex-1){ //Top of list
			PageUpButton.SetActive(false);
			PageDnButton.SetActive(true);
		}else{
			PageUpButton.SetActive(true);
			PageDnButton.SetActive(true);
		}
	}

	//Loads the page with buttons
	void LoadPageLevels(){

		// The array is allocated once and reused; on later calls every slot from the previous page
		// is destroyed before the new page is built.
		if (Buttons == null){ //first page load
			Buttons = new GameObject[pageSize];
		}else{												//Loading any other page, so we destroy the old page
			for(int x=0; x<pageSize; x++){
				Destroy(Buttons[x]);
			}
		}

		int buttonCount = 0;

		// Example: page 2 gives listIndex 20 and maxForPage 30, so levels 21 to 30 are shown.
		listIndex = PageIndex*pageSize; //Gets which piece of data we load first for this page
		maxForPage = (PageIndex*pageSize)+pageSize; //When we stop loading the data and our list is full

		//Cycle through till we get enough buttons for a "page"
		for(int i=listIndex; i<maxForPage; i++){

			// Indexes past the end of Levels are skipped, so a short last page leaves its
			// remaining slots empty.
			if (i < Levels.Length && Levels.Length >= 1){   //if our index is not higher than the maximum number of levels

				//Check if Levels are Locked
				int LevelScore = PPAccess.GetInstance().GetLevelScores(i);
				int PrevLevelScore = 0;
				int PrevLevelRequiredScore = 0;
				if (i>0){ //if this is not the first level
					// A level is unlocked by the score on the level before it, not by its own
					// score.
					PrevLevelScore = PPAccess.GetInstance().GetLevelScores(i-1);
					// Unlock threshold is the previous level's MediumScore minus its
					// ScoreVariance. Example: level 2 needs a level 1 score of at least 1250 - 250
					// = 1000.
					PrevLevelRequiredScore = Levels[i-1].MediumScore-Levels[i-1].ScoreVariance;
				}

				// The first level is never locked.
				if (i==0 || PrevLevelScore >= PrevLevelRequiredScore ){ //if this level is not locked

					//load our level in
					Buttons[buttonCount] = Instantiate(UnLockedButtonTemplate);
					// Buttons are parented to the panel in level order, so the panel's layout
					// shows them in that order.
					Buttons[buttonCount].transform.SetParent(LevelPanel.transform);

					// -1 means the level is unlocked but its own score has not reached the lowest
					// ranking band.
					int Ranking = -1;

					// Bands for level 2 (MediumScore 1500, ScoreVariance 250): at least 1750 gives
					// 2, at least 1500 gives 1, at least 1250 gives 0, anything lower gives -1.
					// Ranking 0 uses the same threshold that unlocks the next level.
					if (LevelScore >= (Levels[i].MediumScore+Levels[i].ScoreVariance)){
						Ranking = 2;
					}else if (LevelScore >= (Levels[i].MediumScore)){
						Ranking = 1;
					}else if (LevelScore >= (Levels[i].MediumScore-Levels[i].ScoreVariance)){
						Ranking = 0;
					}

					// The button gets the zero-based level index, which it hands back to LoadLevel
					// when pressed.
					Buttons[buttonCount].GetComponent<UIMapButton>().Init(i, Ranking);
				}else{ //the level is locked
					// A locked button gets no Init call, so it carries no level index.
					Buttons[buttonCount] = Instantiate(LockedButtonTemplate);
					Buttons[buttonCount].transform.SetParent(LevelPanel.transform);
				}

				// Counts only the buttons that were created, so slots are filled from 0 with no
				// gaps.
				buttonCount++;
			}
		}
	}

	/// <summary>
	/// Called with the index that UIMapButton.Init received; that index is used directly into
	/// Levels.
	/// </summary>
	public void LoadLevel(int LevelIndex){

		//Lets us know if a level change has already been requested
		if (ButtonDelayTimer == 0){
			// When SubtractLife returns true the level is set up and the timer starts; when it
			// returns false the out-of-lives panel is shown instead.
			if (Lives.SubtractLife()){
				LevelStore level = Levels[LevelIndex];

				// These sGlobal values are what the next scene reads. The sky and ground colours
				// also tint this map's background the next time SwitchBackground runs.
				sGlobal.GetInstance().LEVEL_Enemies = level.EnemyString;
				sGlobal.GetInstance().LEVEL_Objects = level.ObjectsString;
				sGlobal.GetInstance().LEVEL_GroundColor = level.GroundColor;
				sGlobal.GetInstance().LEVEL_SkyColor = level.SkyColor;
				sGlobal.GetInstance().LEVEL_Index = LevelIndex;

				//This Must be false if your playing a normal level
				sGlobal.GetInstance().TESTING = false;

				sGlobal.GetInstance().LEVEL_MeanScore = Levels[LevelIndex].MediumScore;
				sGlobal.GetInstance().LEVEL_ScoreModifier = Levels[LevelIndex].ScoreVariance;
				// Saved so that Start can reopen this page when the player comes back to the map.
				sGlobal.GetInstance().LEVEL_PageIndex = PageIndex;

				//Starts a timer so accidental button presses don't load more then one scene/level
				StartTimer();
			}else{

				ShowOutOfLivesPanel();

			}

		}

		// Plays on every press, including ignored presses and the out-of-lives case.
		GetComponent<AudioSource>().Play();
	}

	void ShowOutOfLivesPanel(){

		// The int cast truncates the minutes: 150 seconds shows 2 minutes and 59 seconds shows 0.
		LivesMessageText.text = "You are currently out of lives you can " +
			"wait, " + ((int)(Lives.SecondsRemaining()/60)).ToString() + " minutes" +
			" or Watch an ad";


		// Hides the menu, the level panel and the page buttons so that only the out-of-lives panel
		// can be used.
		OutOfLivesPanel.SetActive(true);
		MenuPanel.SetActive(false);
		LevelPanel.SetActive(false);
		PageDnButton.SetActive(false);
		PageUpButton.SetActive(false);
	}

	public void CloseOutOfLivesPanel(){
		OutOfLivesPanel.SetActive(false);
		LevelPanel.SetActive(true);
		// Only the level panel is restored; the menu stays closed.
		CheckPageButtons();
	}

	public void WatchAd(){


		//Attempt to show a reward Video
		if (Advertisement.isSupported){
			if (Advertisement.IsReady()){
				ShowOptions showOptions = new ShowOptions();
				showOptions.resultCallback = result => {
					// A skipped ad grants a life just as a finished one does.
					if (result == ShowResult.Finished || result == ShowResult.Skipped){
						Lives.BuyLife();
						CloseOutOfLivesPanel();
					}else{
						OpenNetworkIssuePanel();
					}

				};
				Advertisement.Show(null, showOptions);
			}else{
				OpenNetworkIssuePanel();
			}
		}else{
			OpenNetworkIssuePanel();
		}
	}

	/// <summary>
	/// Called every frame. Each life held shows a full slider, and the first empty slider fills as
	/// the regeneration timer runs down. Example: 1 life, RegenInterval 300, SecondsRemaining 120
	/// gives slider 1 full, slider 2 at 1 - 120/300 = 0.6, and slider 3 at 0.
	/// </summary>
	void UpdatePowerCubes(){
		float SecondsRemaining = Lives.SecondsRemaining();
		float RegenInterval = Lives.RegenInterval;

		// With no lives, the first slider shows the regeneration progress and the other two are
		// cleared.
		if (Lives.lives >= 1) {
			LifeDisplay1.value = 1;
		}else{
			LifeDisplay1.value = (1 - (SecondsRemaining/RegenInterval) );
			LifeDisplay2.value = 0;
			LifeDisplay3.value = 0;
		}

		// The partial fill depends only on how many lives are held.
		if (Lives.lives >= 2) {
			LifeDisplay2.value = 1;
		}else if(Lives.lives == 1){
			LifeDisplay2.value = (1 - (SecondsRemaining/RegenInterval) );
			LifeDisplay3.value = 0;
		}

		// With 3 or more lives all three sliders are full and the timer value is not used.
		if (Lives.lives >= 3) {
			LifeDisplay3.value = 1;
		}else if (Lives.lives == 2){
			LifeDisplay3.value = (1 - (SecondsRemaining/RegenInterval) );
		}
	}

	public void OpenNetworkIssuePanel(){
		NetworkIssuePanel.SetActive(true);
	}

	public void CloseNetworkIssuePanel(){
		NetworkIssuePanel.SetActive(false);
	}

	/// <summary>
	/// The list is rebuilt each time the panel opens, so it shows the current saved scores.
	/// </summary>
	public void ShowHighScoresPanel(){
		HighScoresText.text = GetHighScores();

		HighScoresPanel.SetActive(true);
		MenuPanel.SetActive(false);
		LevelPanel.SetActive(false);
		PageDnButton.SetActive(false);
		PageUpButton.SetActive(false);
		// The menu button is hidden only here, so CloseHighScoresPanel is the one place that shows
		// it again.
		MenuButton.SetActive(false);
	}

	public void CloseHighScoresPanel(){
		HighScoresPanel.SetActive(false);
		LevelPanel.SetActive(true);
		MenuButton.SetActive(true);
		CheckPageButtons();
	}

	/// <summary>
	/// Lists levels from the first one upward and stops at the first level whose saved score is 0.
	/// Any later level that has a score is left off the list.
	/// </summary>
	string GetHighScores(){

		string HighScores = string.Empty;

		for(int i = 0; i < Levels.Length ; i++){
			int LevelScore = PPAccess.GetInstance().GetLevelScores(i);

			if (LevelScore == 0){
				break; //this score has never been played
			}

			// Example line for the first level with 1600 points: "Level 1 : Score 1600" followed
			// by a newline.
			HighScores += "Level " + (i+1).ToString() + " : Score "+LevelScore+ "\n";
		}

		return HighScores;
	}

	/// <summary>
	/// Called with the page index. Pages with no entry in MaterialsTop keep the current materials;
	/// MaterialsBottom needs at least as many entries as MaterialsTop.
	/// </summary>
	void SwitchBackground(int switchTo){
		Material TempTop = TopBack.material;
		Material TempBottom = BottomBack.material;

		// Only MaterialsTop is null-checked and bounds-checked; its index is also used for
		// MaterialsBottom.
		if (MaterialsTop != null && switchTo < MaterialsTop.Length && switchTo >= 0){
			TempTop = MaterialsTop[switchTo];
			TempBottom = MaterialsBottom[switchTo];
		}

		// Scales only the RGB channels and keeps alpha. Example: sky colour (0.8, 0.4, 0.2, 1)
		// becomes (0.2, 0.1, 0.05, 1).
		float brightness = .25f;

		TopBack.material = TempTop;
		BottomBack.material = TempBottom;

		// The tint comes from the last level launched (set in LoadLevel), not from the page being
		// shown.
		Color colorTop = sGlobal.GetInstance().LEVEL_SkyColor;
		Color colorBottom = sGlobal.GetInstance().LEVEL_GroundColor;

		colorTop = new Color(colorTop.r*brightness, colorTop.g*brightness, colorTop.b*brightness, colorTop.a);
		colorBottom = new Color(colorBottom.r*brightness, colorBottom.g*brightness, colorBottom.b*brightness, colorBottom.a);
		// Sets the "_EmisColor" shader property on the material the renderer now uses.
		TopBack.material.SetColor("_EmisColor", colorTop);
		BottomBack.material.SetColor("_EmisColor", colorBottom);

	}

	/// <summary>
	/// Fills all 50 slots with fixed data. Each entry sets a display name, an objects string and an
	/// enemy string made of pipe-separated two-digit fields, sky and ground colours from Palette,
	/// and the MediumScore and ScoreVariance used for unlocking and ranking. The strings are copied
	/// unchanged into sGlobal by LoadLevel.
	/// </summary>
	public void SetLevels(){

		Palette palette = new Palette();
		// The array length sets the page count in CheckPageButtons and the range of GetHighScores,
		// so a level added here also needs its own slot.
		Levels = new LevelStore[50];



//Level 1
		Levels[0] = new LevelStore();

		Levels[0].LevelName = "1";
		Levels[0].ObjectsString = "00|03|01|02|00|01|00|03|01|02|00|04|01|03|01|00|01|02|00|03|01|00|00|00|04";
		Levels[0].EnemyString = "00|00|00|00|01|00|01|00|01|00|01|00|00|01|00|01|01|00|01|01|00|01|01|01|00";
		Levels[0].SkyColor = palette.GetColor(eColor.Slate);
		Levels[0].GroundColor = palette.GetColor(eColor.Grey);

		// Level 1 ranks 0, 1 and 2 at 1000, 1250 and 1500; scoring 1000 unlocks level 2.
		Levels[0].MediumScore = 1250;
		Levels[0].ScoreVariance = 250;

//Level 2
		Levels[1] = new LevelStore();

		Levels[1].LevelName = "2";
		Levels[1].ObjectsString = "00|03|01|02|01|01|03|04|01|06|00|07|01|02|01|00|03|02|01|02|01|08|04|05|04";
		Levels[1].EnemyString = "01|00|01|00|01|01|01|00|01|01|01|01|01|00|02|06|01|02|01|00|02|01|01|02|01";
		Levels[1].SkyColor = palette.GetColor(eColor.Orange);
		Levels[1].GroundColor = palette.GetColor(eColor.Pink);

		// From here most levels use 1500 with a variance of 250, so reaching 1250 on one level
		// unlocks the next.
		Levels[1].MediumScore = 1500;
		Levels[1].ScoreVariance = 250;

//Level 3
		Levels[2] = new LevelStore();

		Levels[2].LevelName = "3";
		Levels[2].ObjectsString = "02|03|01|03|01|01|03|01|01|03|04|08|04|09|01|00|01|06|03|02|01|03|02|04|00";
		Levels[2].EnemyString = "00|01|01|00|06|01|01|11|01|01|01|01|12|00|01|05|06|01|01|03|01|03|02|01|07";
		Levels[2].SkyColor = palette.GetColor(eColor.Brown);
		Levels[2].GroundColor = palette.GetColor(eColor.Green);


		Levels[2].MediumScore = 1500;
		Levels[2].ScoreVariance = 250;

//Level 4
		Levels[3] = new LevelStore();

		Levels[3].LevelName = "4";
		Levels[3].ObjectsString = "02|01|03|03|04|01|03|01|10|03|04|02|04|01|05|08|01|02|11|02|02|03|09|04|00";
		Levels[3].EnemyString = "00|01|01|05|01|01|01|02|00|01|00|02|01|12|02|01|12|00|00|04|02|07|00|00|16";
		Levels[3].SkyColor = palette.GetColor(eColor.Slate);
		Levels[3].GroundColor = palette.GetColor(eColor.Grey);

		Levels[3].MediumScore = 1500;
		Levels[3].ScoreVariance = 250;

//Level 5
		Levels[4] = new LevelStore();

		Levels[4].LevelName = "5";
		Levels[4].ObjectsString = "04|01|26|03|14|14|03|01|10|03|04|02|04|01|05|08|01|02|11|02|02|03|09|04|00";
		Levels[4].EnemyString = "00|00|00|01|00|00|01|00|00|01|00|02|01|12|02|01|12|00|00|02|03|05|00|00|16";
		Levels[4].SkyColor = palette.GetColor(eColor.Orange);
		Levels[4].GroundColor = palette.GetColor(eColor.Green);

		Levels[4].MediumScore = 1500;
		Levels[4].ScoreVariance = 250;

//Level 6
		Levels[5] = new LevelStore();

		Levels[5].LevelName = "6";
		Levels[5].ObjectsString = "02|24|05|11|10|02|12|09|15|31|04|02|04|01|05|08|01|02|11|02|02|03|09|04|00";
		Levels[5].EnemyString = "02|02|12|00|00|13|00|00|00|02|00|02|01|12|02|01|12|00|00|02|03|05|00|00|19";
		Levels[5].SkyColor = palette.GetColor(eColor.Grey);
		Levels[5].GroundColor = palette.GetColor(eColor.Slate);

		Levels[5].MediumScore = 1500;
		Levels[5].ScoreVariance = 250;

//Level 7
		Levels[6] = new LevelStore();

		Levels[6].LevelName = "7";
		Levels[6].ObjectsString = "10|00|00|00|09|03|01|02|25|00|00|00|04|00|00|04|00|31|00|01|00|00|02|04|00";
		Levels[6].EnemyString = "00|01|01|01|01|01|01|04|03|00|01|04|00|01|07|00|01|02|04|01|04|08|00|01|10";
		Levels[6].SkyColor = palette.GetColor(eColor.Brown);
		Levels[6].GroundColor = palette.GetColor(eColor.Blue);

		Levels[6].MediumScore = 1500;
		Levels[6].ScoreVariance = 250;

//Level 8
		Levels[7] = new LevelStore();

		Levels[7].LevelName = "8";
		Levels[7].ObjectsString = "00|02|05|04|00|11|02|09|00|10|31|01|25|01|08|24|00|00|23|00|00|10|00|01|00";
		Levels[7].EnemyString = "04|00|00|01|07|03|04|00|01|02|02|06|03|01|00|01|00|00|00|01|14|00|06|01|07";
		Levels[7].SkyColor = palette.GetColor(eColor.Grey);
		Levels[7].GroundColor = palette.GetColor(eColor.Blue);

		Levels[7].MediumScore = 1500;
		Levels[7].ScoreVariance = 250;

//Level 9
		Levels[8] = new LevelStore();

		Levels[8].LevelName = "9";
		Levels[8].ObjectsString = "08|00|02|03|04|31|00|00|08|00|04|00|09|12|00|08|00|04|10|16|02|13|00|00|00";
		Levels[8].EnemyString = "02|04|02|05|01|03|05|06|02|07|01|07|00|00|01|02|10|01|02|00|04|00|13|16|21";
		Levels[8].SkyColor = palette.GetColor(eColor.Orange);
		Levels[8].GroundColor = palette.GetColor(eColor.Pink);

		Levels[8].MediumScore = 1500;
		Levels[8].ScoreVariance = 250;

//Level 10
		Levels[9] = new LevelStore();

		// Level 10 closes the first page; the first level on page 1 unlocks once this level
		// reaches 1250.
		Levels[9].LevelName = "10";
		Levels[9].ObjectsString = "14|00|00|00|00|00|00|00|00|00|00|00|00|00|00|00|00|00|00|00|00|00|00|00|14";
		Levels[9].EnemyString = "00|01|04|07|08|04|10|11|16|01|19|00|20|21|28|24|19|30|07|01|16|11|21|26|00";
		Levels[9].SkyColor = palette.GetColor(eColor.Slate);
		Levels[9].GroundColor = palette.GetColor(eColor.Yellow);

		Levels[9].MediumScore = 1500;
		Levels[9].ScoreVariance = 250;

//Level 11
		Levels[10] = new LevelStore();

		Levels[10].LevelName = "11";
		Levels[10].ObjectsString = "00|04|08|04|10|11|00|31|00|14|00|04|00|02|09|12|00|02|01|17|01|03|00|26|00";
		Levels[10].EnemyString = "04|00|06|01|02|03|10|04|16|00|21|01|26|00|01|00|07|04|15|01|01|01|18|01|21";
		Levels[10].SkyColor = palette.GetColor(eColor.Brown);
		Levels[10].GroundColor = palette.GetColor(eColor.Slate);

		Levels[10].MediumScore = 1500;
		Levels[10].ScoreVariance = 250;

//Level 12
		Levels[11] = new LevelStore();

		Levels[11].LevelName = "12";
		Levels[11].ObjectsString = "05|02|08|32|02|13|00|01|06|02|31|00|04|00|02|00|15|11|09|02|05|04|10|04|05";
		Levels[11].EnemyString = "02|08|02|12|04|00|01|25|06|04|04|21|01|16|00|10|01|03|01|03|03|01|02|01|02";
		Levels[11].SkyColor = palette.GetColor(eColor.Blue);
		Levels[11].GroundColor = palette.GetColor(eColor.Yellow);

		Levels[11].MediumScore = 1500;
		Levels[11].ScoreVariance = 250;

//Level 13
		Levels[12] = new LevelStore();

		Levels[12].LevelName = "13";
		Levels[12].ObjectsString = "02|08|29|00|09|01|31|10|01|03|11|30|03|08|32|26|11|04|01|23|01|22|01|08|00";
		Levels[12].EnemyString = "04|06|01|10|00|15|19|02|22|05|13|12|24|12|13|13|00|01|01|00|25|00|12|15|26";
		Levels[12].SkyColor = palette.GetColor(eColor.Orange);
		Levels[12].GroundColor = palette.GetColor(eColor.Red);

		Levels[12].MediumScore = 1500;
		Levels[12].ScoreVariance = 250;

//Level 14
		Levels[13] = new LevelStore();

		Levels[13].LevelName = "14";
		Levels[13].ObjectsString = "03|05|05|10|08|11|02|04|11|03|16|15|02|21|03|06|25|24|14|00|12|07|09|02|14";
		Levels[13].EnemyString = "13|02|03|00|02|03|04|01|00|01|05|06|03|00|01|06|29|28|00|16|00|05|21|10|04";
		Levels[13].SkyColor = palette.GetColor(eColor.Yellow);
		Levels[13].GroundColor = palette.GetColor(eColor.Slate);

		Levels[13].MediumScore = 1500;
		Levels[13].ScoreVariance = 250;

//Level 15
		Levels[14] = new LevelStore();

		Levels[14].LevelName = "15";
		Levels[14].ObjectsString = "26|08|07|03|01|08|02|04|02|10|11|04|32|14|01|27|04|17|02|04|08|29|11|02|23";
		Levels[14].EnemyString = "01|02|03|01|01|02|10|16|04|02|03|01|12|04|06|13|01|01|04|21|06|01|00|19|00";
		Levels[14].SkyColor = palette.GetColor(eColor.Green);
		Levels[14].GroundColor = palette.GetColor(eColor.Pink);

		Levels[14].MediumScore = 1500;
		Levels[14].ScoreVariance = 250;

//Level 16
		Levels[15] = new LevelStore();

		Levels[15].LevelName = "16";
		Levels[15].ObjectsString = "11|10|07|17|02|18|00|09|31|11|10|08|03|29|10|11|03|27|16|31|26|03|08|24|00";
		Levels[15].EnemyString = "13|12|21|01|08|00|01|21|22|03|22|15|24|21|02|03|16|13|05|19|01|05|06|27|16";
		Levels[15].SkyColor = palette.GetColor(eColor.Yellow);
		Levels[15].GroundColor = palette.GetColor(eColor.Grey);

		Levels[15].MediumScore = 1500;
		Levels[15].ScoreVariance = 250;

//Level 17
		Levels[16] = new LevelStore();

		Levels[16].LevelName = "17";
		Levels[16].ObjectsString = "00|02|08|11|24|25|10|26|13|05|08|09|17|31|04|08|04|30|23|11|04|03|08|11|17";
		Levels[16].EnemyString = "07|04|12|23|12|21|00|21|00|23|15|00|21|13|01|11|11|12|00|00|01|05|15|03|11";
		Levels[16].SkyColor = palette.GetColor(eColor.Green);
		Levels[16].GroundColor = palette.GetColor(eColor.Slate);

		Levels[16].MediumScore = 1500;
		Levels[16].ScoreVariance = 250;

//Level 18
		Levels[17] = new LevelStore();

		Levels[17].LevelName = "18";
		Levels[17].ObjectsString = "26|03|04|10|07|14|14|13|06|04|09|02|04|17|23|05|03|06|04|04|07|24|07|10|09";
		Levels[17].EnemyString = "01|05|01|12|05|03|04|00|01|21|01|10|15|21|01|19|29|06|14|21|24|27|05|02|01";
		Levels[17].SkyColor = palette.GetColor(eColor.Blue);
		Levels[17].GroundColor = palette.GetColor(eColor.Orange);

		Levels[17].MediumScore = 1500;
		Levels[17].ScoreVariance = 250;

//Level 19
		Levels[18] = new LevelStore();

		Levels[18].LevelName = "19";
		Levels[18].ObjectsString = "02|10|11|31|09|26|19|00|30|28|26|26|17|31|23|11|10|16|12|31|05|09|09|17|05";
		Levels[18].EnemyString = "04|22|13|04|00|27|00|07|13|11|16|27|01|04|01|03|02|14|02|04|10|00|27|11|04";
		Levels[18].SkyColor = palette.GetColor(eColor.Brown);
		Levels[18].GroundColor = palette.GetColor(eColor.Pink);

		Levels[18].MediumScore = 1500;
		Levels[18].ScoreVariance = 250;

//Level 20
		Levels[19] = new LevelStore();

		Levels[19].LevelName = "20";
		Levels[19].ObjectsString = "00|12|12|13|13|23|09|18|29|27|26|20|19|20|19|12|18|14|17|18|13|12|13|12|00";
		Levels[19].EnemyString = "07|00|00|00|00|00|00|00|00|00|00|00|00|00|00|00|00|00|00|00|00|00|00|00|07";
		Levels[19].SkyColor = palette.GetColor(eColor.Pink);
		Levels[19].GroundColor = palette.GetColor(eColor.Pink);

		// The lower MediumScore means level 21 unlocks when level 20 reaches 750, and level 20
		// ranks 2 from 1250.
		Levels[19].MediumScore = 1000;
		Levels[19].ScoreVariance = 250;

//Level 21
		Levels[20] = new LevelStore();

		Levels[20].LevelName = "21";
		Levels[20].ObjectsString = "07|05|13|09|10|04|31|26|05|17|14|30|09|10|32|07|04|04|03|21|02|10|31|04|12";
		Levels[20].EnemyString = "05|04|00|01|22|11|19|21|09|11|18|12|11|22|12|16|27|11|24|00|10|22|30|01|02";
		Levels[20].SkyColor = palette.GetColor(eColor.Grey);
		Levels[20].GroundColor = palette.GetColor(eColor.Orange);

		Levels[20].MediumScore = 1500;
		Levels[20].ScoreVariance = 250;

//Level 22
		Levels[21] = new LevelStore();

		Levels[21].LevelName = "22";
		Levels[21].ObjectsString = "28|00|08|17|31|04|32|09|26|09|12|13|31|04|23|14|17|08|07|10|11|14|26|31|02";
		Levels[21].EnemyString = "01|07|11|21|04|16|13|01|27|01|02|03|13|21|01|04|01|22|16|12|13|04|16|04|10";
		Levels[21].SkyColor = palette.GetColor(eColor.Red);
		Levels[21].GroundColor = palette.GetColor(eColor.Green);

		Levels[21].MediumScore = 1500;
		Levels[21].ScoreVariance = 250;

//Level 23
		Levels[22] = new LevelStore();

		Levels[22].LevelName = "23";
		Levels[22].ObjectsString = "00|07|31|29|16|26|07|10|15|04|05|23|16|09|17|25|17|09|04|04|02|16|08|11|17";
		Levels[22].EnemyString = "07|12|02|15|21|27|05|02|01|15|04|01|03|01|01|24|01|01|16|19|10|14|25|03|01";
		Levels[22].SkyColor = palette.GetColor(eColor.Pink);
		Levels[22].GroundColor = palette.GetColor(eColor.Blue);

		Levels[22].MediumScore = 1500;
		Levels[22].ScoreVariance = 250;

//Level 24
		Levels[23] = new LevelStore();

		Levels[23].LevelName = "24";
		Levels[23].ObjectsString = "02|31|09|04|26|17|11|12|30|18|08|07|21|03|10|02|26|10|09|17|16|15|14|04|00";
		Levels[23].EnemyString = "04|04|01|16|16|01|03|02|12|00|06|16|00|01|19|04|21|22|21|21|29|28|30|21|26";
		Levels[23].SkyColor = palette.GetColor(eColor.Grey);
		Levels[23].GroundColor = palette.GetColor(eColor.Pink);

		Levels[23].MediumScore = 1500;
		Levels[23].ScoreVariance = 250;

//Level 25
		Levels[24] = new LevelStore();

		Levels[24].LevelName = "25";
		Levels[24].ObjectsString = "00|10|31|04|04|09|26|14|17|12|24|29|17|10|13|08|25|14|22|06|15|09|15|17|02";
		Levels[24].EnemyString = "04|02|02|01|21|01|27|04|01|00|16|00|01|02|03|06|16|04|01|06|06|21|22|11|10";
		Levels[24].SkyColor = palette.GetColor(eColor.Yellow);
		Levels[24].GroundColor = palette.GetColor(eColor.Grey);

		Levels[24].MediumScore = 1500;
		Levels[24].ScoreVariance = 250;

//Level 26
		Levels[25] = new LevelStore();

		Levels[25].LevelName = "26";
		Levels[25].ObjectsString = "32|00|09|29|15|17|14|01|10|26|24|25|13|05|02|05|09|02|11|10|31|04|23|17|32";
		Levels[25].EnemyString = "00|16|01|01|15|11|04|06|02|01|16|16|00|23|09|19|01|20|00|02|04|21|01|01|00";
		Levels[25].SkyColor = palette.GetColor(eColor.Grey);
		Levels[25].GroundColor = palette.GetColor(eColor.Orange);

		Levels[25].MediumScore = 1500;
		Levels[25].ScoreVariance = 250;

//Level 27
		Levels[26] = new LevelStore();

		Levels[26].LevelName = "27";
		Levels[26].ObjectsString = "04|31|29|26|09|10|11|00|04|23|07|06|17|30|27|05|26|09|26|26|26|26|26|26|12";
		Levels[26].EnemyString = "11|04|01|16|01|02|03|07|21|01|24|25|01|13|12|10|21|01|27|16|27|14|15|27|00";
		Levels[26].SkyColor = palette.GetColor(eColor.Pink);
		Levels[26].GroundColor = palette.GetColor(eColor.Orange);

		Levels[26].MediumScore = 1500;
		Levels[26].ScoreVariance = 250;

//Level 28
		Levels[27] = new LevelStore();

		Levels[27].LevelName = "28";
		Levels[27].ObjectsString = "31|27|04|26|05|23|02|10|11|08|32|04|09|14|17|12|11|00|05|14|15|16|31|17|05";
		Levels[27].EnemyString = "04|12|16|27|17|01|18|12|13|06|12|21|01|04|11|02|03|07|19|18|06|05|19|01|10";
		Levels[27].SkyColor = palette.GetColor(eColor.Slate);
		Levels[27].GroundColor = palette.GetColor(eColor.Yellow);

		Levels[27].MediumScore = 1500;
		Levels[27].ScoreVariance = 250;

//Level 29
		Levels[28] = new LevelStore();

		Levels[28].LevelName = "29";
		Levels[28].ObjectsString = "04|04|04|09|09|09|17|17|17|23|27|23|27|23|05|10|11|10|11|10|11|26|13|09|18";
		Levels[28].EnemyString = "01|01|01|11|11|11|21|21|21|14|12|14|13|14|04|02|14|02|14|02|14|01|00|01|21";
		Levels[28].SkyColor = palette.GetColor(eColor.Yellow);
		Levels[28].GroundColor = palette.GetColor(eColor.Blue);

		Levels[28].MediumScore = 1500;
		Levels[28].ScoreVariance = 250;

//Level 30
		Levels[29] = new LevelStore();

		Levels[29].LevelName = "30";
		Levels[29].ObjectsString = "09|00|00|00|00|00|00|00|00|00|00|00|00|00|00|00|00|00|00|00|00|00|00|00|09";
		Levels[29].EnemyString = "00|10|10|10|19|18|19|07|20|20|20|27|26|27|26|30|30|30|08|09|31|07|32|07|00";
		Levels[29].SkyColor = palette.GetColor(eColor.Yellow);
		Levels[29].GroundColor = palette.GetColor(eColor.Yellow);

		// From level 30 most levels use 1750, so the next level needs 1500 and the top ranking
		// needs 2000.
		Levels[29].MediumScore = 1750;
		Levels[29].ScoreVariance = 250;

//Level 31
		Levels[30] = new LevelStore();

		Levels[30].LevelName = "31";
		Levels[30].ObjectsString = "04|05|11|09|10|08|02|04|08|09|06|17|04|04|07|06|05|09|14|09|05|31|04|26|29";
		Levels[30].EnemyString = "11|04|05|01|02|15|10|21|25|01|32|11|27|01|31|25|10|01|18|01|19|04|16|27|11";
		Levels[30].SkyColor = palette.GetColor(eColor.Green);
		Levels[30].GroundColor = palette.GetColor(eColor.Grey);

		Levels[30].MediumScore = 1750;
		Levels[30].ScoreVariance = 250;

//Level 32
		Levels[31] = new LevelStore();

		Levels[31].LevelName = "32";
		Levels[31].ObjectsString = "02|04|03|05|04|09|10|11|08|17|05|04|02|05|14|10|26|09|23|04|26|09|32|00|04";
		Levels[31].EnemyString = "10|16|05|19|01|21|02|03|15|11|20|01|10|18|20|02|16|01|21|01|27|01|12|36|01";
		Levels[31].SkyColor = palette.GetColor(eColor.Blue);
		Levels[31].GroundColor = palette.GetColor(eColor.Green);

		Levels[31].MediumScore = 1750;
		Levels[31].ScoreVariance = 250;

//Level 33
		Levels[32] = new LevelStore();

		Levels[32].LevelName = "33";
		Levels[32].ObjectsString = "00|09|04|03|02|30|32|09|08|04|31|12|28|04|17|07|05|09|14|10|02|09|32|26|17";
		Levels[32].EnemyString = "07|01|16|05|10|12|12|21|15|40|04|02|21|16|27|16|19|01|18|22|04|01|36|11|21";
		Levels[32].SkyColor = palette.GetColor(eColor.Blue);
		Levels[32].GroundColor = palette.GetColor(eColor.Green);

		Levels[32].MediumScore = 1750;
		Levels[32].ScoreVariance = 250;

//Level 34
		Levels[33] = new LevelStore();

		Levels[33].LevelName = "34";
		Levels[33].ObjectsString = "05|03|06|00|09|04|10|11|08|02|07|09|14|12|08|02|04|11|08|26|03|05|09|14|17";
		Levels[33].EnemyString = "19|05|06|32|01|16|12|03|15|10|31|21|04|02|15|32|16|03|06|27|31|04|01|32|21";
		Levels[33].SkyColor = palette.GetColor(eColor.Brown);
		Levels[33].GroundColor = palette.GetColor(eColor.Grey);

		Levels[33].MediumScore = 1750;
		Levels[33].ScoreVariance = 250;

//Level 35
		Levels[34] = new LevelStore();

		Levels[34].LevelName = "35";
		Levels[34].ObjectsString = "05|05|04|14|10|03|04|09|26|26|26|09|11|01|18|17|17|17|17|17|23|04|12|31|32";
		Levels[34].EnemyString = "04|10|19|10|00|31|01|21|16|27|16|11|00|32|21|19|19|19|19|19|01|16|02|04|12";
		Levels[34].SkyColor = palette.GetColor(eColor.Blue);
		Levels[34].GroundColor = palette.GetColor(eColor.Green);

		Levels[34].MediumScore = 1750;
		Levels[34].ScoreVariance = 250;

//Level 36
		Levels[35] = new LevelStore();

		Levels[35].LevelName = "36";
		Levels[35].ObjectsString = "31|30|31|30|31|09|27|17|18|17|18|17|18|09|26|09|17|23|29|04|32|32|04|08|31";
		Levels[35].EnemyString = "30|12|30|13|30|01|19|01|21|01|21|01|21|01|16|01|27|05|16|16|12|13|34|33|30";
		Levels[35].SkyColor = palette.GetColor(eColor.Red);
		Levels[35].GroundColor = palette.GetColor(eColor.Brown);

		Levels[35].MediumScore = 1750;
		Levels[35].ScoreVariance = 250;

//Level 37
		Levels[36] = new LevelStore();

		Levels[36].LevelName = "37";
		Levels[36].ObjectsString = "26|16|11|32|14|24|04|23|11|08|09|26|18|05|10|04|07|13|06|02|14|26|00|17|14";
		Levels[36].EnemyString = "27|05|03|13|04|32|01|14|03|06|21|01|04|10|02|16|24|31|00|32|04|00|33|01|00";
		Levels[36].SkyColor = palette.GetColor(eColor.Slate);
		Levels[36].GroundColor = palette.GetColor(eColor.Slate);

		Levels[36].MediumScore = 1750;
		Levels[36].ScoreVariance = 250;

//Level 38
		Levels[37] = new LevelStore();

		Levels[37].LevelName = "38";
		Levels[37].ObjectsString = "04|10|07|16|15|05|14|04|05|32|18|32|05|23|29|12|12|12|17|30|26|17|09|08|05";
		Levels[37].EnemyString = "27|19|05|14|06|04|10|16|32|12|01|13|31|21|16|02|28|28|01|19|11|27|20|06|31";
		Levels[37].SkyColor = palette.GetColor(eColor.Blue);
		Levels[37].GroundColor = palette.GetColor(eColor.Blue);

		Levels[37].MediumScore = 1750;
		Levels[37].ScoreVariance = 250;

//Level 39
		Levels[38] = new LevelStore();

		Levels[38].LevelName = "39";
		Levels[38].ObjectsString = "27|30|31|29|17|13|12|13|12|13|02|02|02|10|32|05|28|17|18|09|04|04|09|23|09";
		Levels[38].EnemyString = "19|19|19|19|01|00|02|00|02|00|31|31|31|19|12|10|16|27|01|01|35|34|11|27|19";
		Levels[38].SkyColor = palette.GetColor(eColor.Grey);
		Levels[38].GroundColor = palette.GetColor(eColor.Green);

		// Levels 39 and 40 drop back to 1250, so each of the next levels unlocks at 1000.
		Levels[38].MediumScore = 1250;
		Levels[38].ScoreVariance = 250;

//Level 40
		Levels[39] = new LevelStore();

		Levels[39].LevelName = "40";
		Levels[39].ObjectsString = "00|18|18|18|18|18|32|09|12|13|12|32|17|20|13|17|18|05|29|09|18|14|18|12|00";
		Levels[39].EnemyString = "20|00|00|00|00|00|00|00|00|00|00|00|00|00|00|00|00|00|00|00|00|00|00|00|20";
		Levels[39].SkyColor = palette.GetColor(eColor.Orange);
		Levels[39].GroundColor = palette.GetColor(eColor.Orange);

		Levels[39].MediumScore = 1250;
		Levels[39].ScoreVariance = 250;

//Level 41
		Levels[40] = new LevelStore();

		Levels[40].LevelName = "41";
		Levels[40].ObjectsString = "07|04|07|08|09|14|12|13|12|18|17|18|18|18|18|32|27|23|25|02|09|10|12|26|27";
		Levels[40].EnemyString = "31|16|16|15|11|18|02|03|02|00|01|01|01|01|01|13|12|27|16|32|27|02|00|27|19";
		Levels[40].SkyColor = palette.GetColor(eColor.Pink);
		Levels[40].GroundColor = palette.GetColor(eColor.Pink);

		// Back to 1750, so level 42 needs 1500 on this level.
		Levels[40].MediumScore = 1750;
		Levels[40].ScoreVariance = 250;

//Level 42
		Levels[41] = new LevelStore();

		Levels[41].LevelName = "42";
		Levels[41].ObjectsString = "23|31|14|09|17|26|27|32|29|14|18|18|18|31|28|05|05|05|14|12|23|12|14|26|00";
		Levels[41].EnemyString = "27|19|31|11|19|16|12|13|21|32|01|11|21|30|21|10|18|19|31|02|05|02|19|16|26";
		Levels[41].SkyColor = palette.GetColor(eColor.Red);
		Levels[41].GroundColor = palette.GetColor(eColor.Brown);

		Levels[41].MediumScore = 1750;
		Levels[41].ScoreVariance = 250;

//Level 43
		Levels[42] = new LevelStore();

		Levels[42].LevelName = "43";
		Levels[42].ObjectsString = "17|32|23|12|13|24|14|14|26|05|02|14|14|23|04|05|04|21|17|18|14|18|14|18|05";
		Levels[42].EnemyString = "19|39|14|02|03|32|30|18|27|18|10|31|20|05|16|18|16|21|01|01|31|01|32|01|36";
		Levels[42].SkyColor = palette.GetColor(eColor.Grey);
		Levels[42].GroundColor = palette.GetColor(eColor.Blue);

		Levels[42].MediumScore = 1750;
		Levels[42].ScoreVariance = 250;

//Level 44
		Levels[43] = new LevelStore();

		Levels[43].LevelName = "44";
		Levels[43].ObjectsString = "23|11|10|13|12|14|16|15|17|18|05|07|06|08|09|02|04|02|04|23|17|32|09|12|14";
		Levels[43].EnemyString = "14|13|12|13|02|18|14|15|19|16|18|16|16|19|19|04|35|04|34|31|21|40|21|22|31";
		Levels[43].SkyColor = palette.GetColor(eColor.Pink);
		Levels[43].GroundColor = palette.GetColor(eColor.Orange);

		Levels[43].MediumScore = 1750;
		Levels[43].ScoreVariance = 250;

//Level 45
		Levels[44] = new LevelStore();

		Levels[44].LevelName = "45";
		Levels[44].ObjectsString = "11|09|10|09|18|23|18|23|04|31|09|32|12|28|17|14|04|31|02|09|18|14|05|24|17";
		Levels[44].EnemyString = "05|01|19|01|21|14|21|14|01|41|01|12|02|08|27|18|16|33|10|01|24|42|18|38|21";
		Levels[44].SkyColor = palette.GetColor(eColor.Grey);
		Levels[44].GroundColor = palette.GetColor(eColor.Green);

		Levels[44].MediumScore = 1750;
		Levels[44].ScoreVariance = 250;

//Level 46
		Levels[45] = new LevelStore();

		Levels[45].LevelName = "46";
		Levels[45].ObjectsString = "04|12|31|13|04|17|18|18|18|14|05|11|10|13|12|23|23|23|29|26|26|26|26|05|18";
		Levels[45].EnemyString = "16|02|44|03|27|19|05|06|21|35|20|03|02|03|02|41|35|24|16|30|27|30|27|40|21";
		Levels[45].SkyColor = palette.GetColor(eColor.Red);
		Levels[45].GroundColor = palette.GetColor(eColor.Grey);

		Levels[45].MediumScore = 1750;
		Levels[45].ScoreVariance = 250;

//Level 47
		Levels[46] = new LevelStore();

		Levels[46].LevelName = "47";
		Levels[46].ObjectsString = "31|32|31|23|25|24|14|08|09|12|10|23|12|23|12|19|04|18|18|18|31|26|12|13|12";
		Levels[46].EnemyString = "19|12|19|05|41|32|20|28|27|02|19|35|22|24|22|12|16|01|11|21|41|27|22|23|22";
		Levels[46].SkyColor = palette.GetColor(eColor.Brown);
		Levels[46].GroundColor = palette.GetColor(eColor.Orange);

		Levels[46].MediumScore = 1750;
		Levels[46].ScoreVariance = 250;

//Level 48
		Levels[47] = new LevelStore();

		Levels[47].LevelName = "48";
		Levels[47].ObjectsString = "12|26|12|32|18|27|13|23|13|09|18|18|18|29|23|23|23|23|23|12|23|12|08|17|09";
		Levels[47].EnemyString = "22|16|22|33|01|19|03|05|03|01|04|04|04|21|27|14|27|05|35|22|14|22|44|27|35";
		Levels[47].SkyColor = palette.GetColor(eColor.Yellow);
		Levels[47].GroundColor = palette.GetColor(eColor.Grey);

		Levels[47].MediumScore = 1750;
		Levels[47].ScoreVariance = 250;

//Level 49
		Levels[48] = new LevelStore();

		Levels[48].LevelName = "49";
		Levels[48].ObjectsString = "18|09|18|04|18|23|18|32|31|29|26|18|23|28|23|13|12|09|26|23|11|09|17|29|05";
		Levels[48].EnemyString = "04|11|04|35|21|05|21|12|38|16|27|04|31|08|27|03|22|11|27|35|05|21|45|21|20";
		Levels[48].SkyColor = palette.GetColor(eColor.Pink);
		Levels[48].GroundColor = palette.GetColor(eColor.Yellow);

		Levels[48].MediumScore = 1750;
		Levels[48].ScoreVariance = 250;

//Level 50
		Levels[49] = new LevelStore();

		Levels[49].LevelName = "50";
		Levels[49].ObjectsString = "18|04|18|04|18|28|18|04|18|18|23|14|23|05|23|02|23|14|23|08|09|19|09|14|00";
		Levels[49].EnemyString = "08|16|26|16|21|19|04|16|21|08|14|43|27|37|05|40|24|36|23|34|01|40|01|46|39";
		Levels[49].SkyColor = palette.GetColor(eColor.Red);
		Levels[49].GroundColor = palette.GetColor(eColor.Red);

		// The last level's thresholds are used only for its own ranking, since no later level
		// reads them.
		Levels[49].MediumScore = 1750;
		Levels[49].ScoreVariance = 250;

	}

	/// <summary>
	/// Copies the flag into the shared Variables.RecordingSupported setting.
	/// </summary>
	public void OnReadyForRecording(bool Enabled){
		if(Enabled)
		{
			Variables.RecordingSupported = true;
		}
		else{
			Variables.RecordingSupported = false;
		}
	}

	/// <summary>
	/// Saves player data on quit, as is done before every scene change.
	/// </summary>
	void OnApplicationQuit(){
		PPAccess.GetInstance().Store();
	}

	/// <summary>
	/// Saves player data whenever Unity calls this pause handler.
	/// </summary>
	void OnApplicationPause(){
		PPAccess.GetInstance().Store();
	}

}
