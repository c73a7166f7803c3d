/*
 * Runs one level. Start hides the spawn markers, creates enemies, obstacles and the player ship,
 * and records the start time. Enemies, pickups and triggers report back through AddScore, AddCore,
 * PlayerHasDied and HitFinishLine. Each death clears the score and schedules a respawn that costs
 * a life; with no lives left, or at the finish, the results panel is filled once. Done then saves
 * the best score and the collected cores and leaves the scene.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Advertisements;

[AddComponentMenu("Game/Game Controller")]
public class GameController : MonoBehaviour {
    // LEVEL DATA
    private int LevelNumber = 1;

    // VARIABLES
    private int Score;
    private int CollectedCores;

    // Control Variables
    private float RespawnTimer;
    /// <summary>
    /// Lives drops by one on each respawn, and SpawnPlayer uses 3 - Lives to choose the stored ship
    /// slot.
    /// </summary>
    private int Lives = 2;
    private float RespawnTime = 1.0f;
    private float StartTime;
    private float EndTime;
    private GameObject PlayerSpawnpoint;
    private GameObject[] Enemies;
    private EnemySpawn[] EnemySpawns;
    private GameObject[] Obstacles;
    private ObstacleSpawn[] ObstacleSpawns;
    private Ship ThePlayer;
    private string Medal = string.Empty;

    // PUBLIC
    public GameObject PlayerPrefab;
    public GameObject[] EnemyPrefabs;
    public GameObject[] ObstaclePrefabs;
    public GameObject[] ShipPrefabs;
    public GameObject[] WeaponPrefabs;
    public MeshRenderer GroundGridRenderer;
    public SpriteRenderer GroundLineRenderer;
    public SpriteRenderer SkyLineRenderer;

    // GUI
    private bool MenuOpen;
    private bool Finished;
    private int MenuState;
    public Sprite ScoreHighImage;
    public Sprite ScoreMedImage;
    public Sprite ScoreLowImage;
    public Sprite ScoreFailImage;
    public GameObject MenuPanel;
    public GameObject FinishedPanel;
    public GameObject ShareButton;
    public GameObject PauseButton;
    public Slider EnergySlider;
    public Text ScoreText;
    public Text TimeCompletedValueText;
    public Text CoresCollectedValueText;
    public Text LivesRemainingValueText;
    public Text FinalScoreValueText;
    public Image MedalImage;

    // Camera
    private CameraSlide TheCamera;

    /// <summary>
    /// Runs before Start; Camera.main must carry a CameraSlide, and sGlobal must already hold this
    /// level's colours and index.
    /// </summary>
    private void Awake() {
        GroundLineRenderer.color = sGlobal.GetInstance().LEVEL_GroundColor;
        SkyLineRenderer.color = sGlobal.GetInstance().LEVEL_SkyColor;
        TheCamera = (CameraSlide)Camera.main.GetComponent(typeof(CameraSlide));
        LevelNumber = sGlobal.GetInstance().LEVEL_Index;
    }

    private void Start() {
        PlayerSpawnpoint = GameObject.FindGameObjectWithTag(Variables.TAG_PlayerSpawn);
        // Markers are gathered first because the spawn methods size their arrays from them and
        // index into them.
        SetupEnemySpawns();
        SetupObstacleSpawns();
        SpawnEnemies();
        SpawnObstacles();
        SpawnPlayer();
        StartTime = Time.time;
    }

    private void SetupEnemySpawns() {
        // Each tagged marker must carry an EnemySpawn. Deactivating it keeps only its data in use,
        // and inactive objects are no longer found by tag.
        GameObject[] SpawnGos = GameObject.FindGameObjectsWithTag(Variables.TAG_EnemySpawn);
        EnemySpawns = new EnemySpawn[SpawnGos.Length];
        for (int i = 0; i < SpawnGos.Length; i++) {
            EnemySpawns[i] = (EnemySpawn)SpawnGos[i].GetComponent(typeof(EnemySpawn));
            SpawnGos[i].SetActive(false);
        }
    }

    private void SetupObstacleSpawns() {
        GameObject[] SpawnGos = GameObject.FindGameObjectsWithTag(Variables.TAG_ObstacleSpawn);
        ObstacleSpawns = new ObstacleSpawn[SpawnGos.Length];
        for (int i = 0; i < SpawnGos.Length; i++) {
            ObstacleSpawns[i] = (ObstacleSpawn)SpawnGos[i].GetComponent(typeof(ObstacleSpawn));
            SpawnGos[i].SetActive(false);
        }
    }

    public void UpdateEnergyBar(float energyCapacity) {
        EnergySlider.value = energyCapacity;
    }

    private void Update() {
        // RespawnTimer is 0 when no respawn is pending; PlayerHasDied sets it to a future time.
        if (RespawnTimer < Time.time && RespawnTimer != 0) {
            // At zero lives the timer is never cleared, so this branch repeats every frame; the
            // Finished flag keeps the panel from being filled again.
            if (Lives > 0) {
                Respawn();
                RespawnTimer = 0;
            }
            else {
                if (!Finished) {
                    // Setting EndTime to StartTime makes the elapsed time zero, so the panel shows
                    // 00:00 and SetFinalScoreValue gives no time bonus.
                    EndTime = StartTime;
                    SetTimeCompletedValue();
                    SetCoresCollectedValue();
                    SetLivesRemainingValue();
                    SetFinalScoreValue();
                    SetMedalEarned();
                    FinishedPanel.SetActive(true);
                    PauseButton.SetActive(false);
                }
                Finished = true;
            }
        }
    }

    public void OpenMenu() {
        MenuOpen = !MenuOpen;
        MenuState = 0;
        // Pauses the game; CloseMenu and Quit set the time scale back to 1.
        Time.timeScale = 0f;
        GetComponent<AudioSource>().Play();
        MenuPanel.SetActive(true);
        PauseButton.SetActive(false);
    }

    public void CloseMenu() {
        MenuOpen = !MenuOpen;
        GetComponent<AudioSource>().Play();
        Time.timeScale = 1f;
        MenuPanel.SetActive(false);
        PauseButton.SetActive(true);
    }

    public void Quit() {
        // Time scale carries over across scene loads, so it is restored before leaving.
        Time.timeScale = 1f;

        // In testing mode the level returns to the Creator scene, otherwise to the Map scene.
        if (sGlobal.GetInstance().TESTING) {
            SceneManager.LoadScene("Creator");
        }
        else {
            SceneManager.LoadScene("Map");
        }
    }

    public void Share() {
    }

    public void Done() {
        // Save values
        var LevelSaveScore = PPAccess.GetInstance().GetLevelScores(LevelNumber);
        if (LevelSaveScore < Score) {
            PPAccess.GetInstance().SetLevelScore(LevelNumber, Score);
        }
        PPAccess.GetInstance().AddCores(CollectedCores);
        PPAccess.GetInstance().Store();
        Quit();
    }


    // -------------------- GAME HOOKS -------------------- //
    public void PlayerHasDied() {
        // This destroys only the Ship component; once it is gone, ThePlayer compares equal to
        // null, and that makes SpawnPlayer build a new ship.
        Destroy(ThePlayer);
        Score = 0;
        ScoreText.text = "Score : " + Score;
        // The respawn runs RespawnTime (1 s) later, in Update.
        RespawnTimer = Time.time + RespawnTime;
    }

    private void Respawn() {
        // Enemies are cleared and recreated from the markers, so killed enemies come back;
        // obstacles are left as they are.
        Lives--;
        DestroyEnemies();
        SpawnEnemies();
        SpawnPlayer();
    }

    private void GameOver() {
        Quit();
    }

    private void SpawnEnemies() {
        // Left full of nulls when no prefabs are set; DestroyEnemies passes them to Destroy, which
        // skips them.
        Enemies = new GameObject[EnemySpawns.Length];
        if (EnemyPrefabs != null && EnemyPrefabs.Length > 0) {
            for (int i = 0; i < EnemySpawns.Length; i++) {
                // The myType value indexes EnemyPrefabs, so the order of the enum must match the
                // order of the prefab array.
                Enemies[i] = (GameObject)Instantiate(EnemyPrefabs[(int)EnemySpawns[i].myType], EnemySpawns[i].transform.position, EnemySpawns[i].transform.rotation);
            }
        }
    }

    private void SpawnObstacles() {
        Obstacles = new GameObject[ObstacleSpawns.Length];
        if (ObstaclePrefabs != null && ObstaclePrefabs.Length > 0) {
            for (int i = 0; i < ObstacleSpawns.Length; i++) {
                // The same rule holds here: the ObstacleSpawn type order must match
                // ObstaclePrefabs.
                Obstacles[i] = (GameObject)Instantiate(ObstaclePrefabs[(int)ObstacleSpawns[i].myType], ObstacleSpawns[i].transform.position, ObstacleSpawns[i].transform.rotation);
            }
        }
    }

    private void DestroyEnemies() {
        for (int i = 0; i < Enemies.Length; i++) {
            Destroy(Enemies[i]);
        }
    }

    private void SpawnPlayer() {
        if (ThePlayer == null) {
            // Ship slots go 1, 2, 3 as Lives goes 2, 1, 0: the start spawn uses slot 1 and each
            // later respawn uses the next slot.
            var TheShip = PPAccess.GetInstance().GetShip(3 - Lives);
            var TmpShip = (GameObject)Instantiate(ShipPrefabs[TheShip.ShipType], PlayerSpawnpoint.transform.position, PlayerSpawnpoint.transform.rotation);
            ThePlayer = (Ship)TmpShip.GetComponent(typeof(Ship));
            // The weapon set here is the prefab's own Weapon component, not an instantiated copy.
            ThePlayer.EquippedWeapon = (Weapon)WeaponPrefabs[TheShip.WeaponType].GetComponent(typeof(Weapon));

            // Set-up the energy bar
            EnergySlider.maxValue = ThePlayer.MaxEnergyCapacity;
            EnergySlider.value = ThePlayer.MaxEnergyCapacity;

            // Reset Camera (New Ship)
            TheCamera.Reset();
        }
        else {
            // When a ship still exists, it is stopped, moved back to the spawn point and
            // reactivated rather than rebuilt.
            ThePlayer.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
            ThePlayer.transform.position = PlayerSpawnpoint.transform.position;
            ThePlayer.transform.rotation = PlayerSpawnpoint.transform.rotation;
            ThePlayer.gameObject.SetActive(true);
        }
    }

    public void AddScore(int ScoreToAdd) {
        Score += ScoreToAdd;
        ScoreText.text = "Score : " + Score;
    }

    public void AddCore() {
        CollectedCores++;
    }

    // PLAYER scored
    public void HitFinishLine() {
        // In testing mode the finish goes straight back to the Creator scene, with no results and
        // no save.
        if (sGlobal.GetInstance().TESTING) {
            SceneManager.LoadScene("Creator");
        }
        else {
            if (!Finished) {
                // GameComplete runs first so EndTime is set before the time and score are
                // computed.
                GameComplete();
                SetTimeCompletedValue();
                SetCoresCollectedValue();
                SetLivesRemainingValue();
                SetFinalScoreValue();
                // The medal is chosen after SetFinalScoreValue, so it judges the score with
                // bonuses included.
                SetMedalEarned();
                FinishedPanel.SetActive(true);
                PauseButton.SetActive(false);
            }
            Finished = true;
        }
    }

    private void GameComplete() {
        ThePlayer.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
        ThePlayer.gameObject.SetActive(false);
        EndTime = Time.time;
    }

    public void SetTimeCompletedValue() {
        // For example, 125.7 s gives minutes 2.095 and seconds 5.7, shown as "02:05".
        var timers = EndTime - StartTime;
        var minutes = timers / 60;
        var seconds = timers % 60;
        var minutesText = string.Empty;
        var secondsText = string.Empty;

        if (minutes < 10) {
            minutesText = "0";
        }
        minutesText += ((int)minutes).ToString();

        if (seconds < 10) {
            secondsText = "0";
        }
        secondsText += ((int)seconds).ToString();
        TimeCompletedValueText.text = minutesText + ":" + secondsText;
    }

    public void SetCoresCollectedValue() {
        CoresCollectedValueText.text = CollectedCores.ToString();
    }

    public void SetLivesRemainingValue() {
        LivesRemainingValueText.text = Lives.ToString();
    }

    public void SetMedalEarned() {
        // For example, with a mean of 1000 and a modifier of 200, a score of 1200 or more is gold,
        // 1000 or more silver and 800 or more bronze. Below that the fail image is shown and Medal
        // stays unchanged.
        if (Score >= sGlobal.GetInstance().LEVEL_MeanScore + sGlobal.GetInstance().LEVEL_ScoreModifier) {
            MedalImage.sprite = ScoreHighImage;
            Medal = "Gold";
        }
        else if (Score >= sGlobal.GetInstance().LEVEL_MeanScore) {
            MedalImage.sprite = ScoreMedImage;
            Medal = "Silver";
        }
        else if (Score >= sGlobal.GetInstance().LEVEL_MeanScore - sGlobal.GetInstance().LEVEL_ScoreModifier) {
            MedalImage.sprite = ScoreLowImage;
            Medal = "Bronze";
        }
        else {
            MedalImage.sprite = ScoreFailImage;
        }
    }

    /// <summary>
    /// This adds to Score in place, so each call adds the bonuses again; both callers run it only
    /// while Finished is false.
    /// </summary>
    public void SetFinalScoreValue() {
        var timers = EndTime - StartTime;

        if (timers != 0) {
            // The time bonus is 1000 minus the elapsed seconds, truncated: 125.7 s gives 874, and
            // past 1000 s it turns negative. Each remaining life and each core adds 50.
            Score += (int)(1000 - timers);
            Score += Lives * 50;
            Score += CollectedCores * 50;
        }
        else {
            Score += Lives * 50;
            Score += CollectedCores * 50;
        }

        FinalScoreValueText.text = Score.ToString();
    }
}
