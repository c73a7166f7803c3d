/*
 * Plays GenerationLevel with section strings set in sGlobal and checks how the level is built,
 * scored and saved. It also covers firing, losing ships, the pause menu, and each weapon's lasers
 * and hit rules. Frames move only through Host.Frame, and Space and the axes are held with
 * Host.Key and Host.Axis. Prefabs come from GameController's arrays. Done saves the result and
 * returns to Map, or to Creator when sGlobal.TESTING is set.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayTests : GameTest
{
    /// <summary>Loads a level as the map hands it on; its first frame is left to the test.</summary>
    static GameController StartLevel(string enemies = "00", string objects = "00")
    {
        var level = sGlobal.GetInstance();
        level.LEVEL_Enemies = enemies;
        level.LEVEL_Objects = objects;
        // The mean score matches the 1250 the map sets for the first level.
        level.LEVEL_MeanScore = 1250;
        level.LEVEL_ScoreModifier = 250;
        Host.Load("GenerationLevel");
        return Find<GameController>();
    }

    static GameObject Player => GameObject.FindGameObjectWithTag("Player");

    static GameObject[] Lasers => GameObject.FindGameObjectsWithTag("Laser");

    /// <summary>
    /// Runs frames until the condition holds, stopping after 1200, then asserts it so a run that
    /// never gets there fails instead of looping.
    /// </summary>
    static void FlyUntil(System.Func<bool> done)
    {
        for (int i = 0; i < 1200 && !done(); i++)
            Host.Frame();
        Assert.True(done());
    }

    /// <summary>
    /// Rotation is about z only, by angle degrees, at z 0.
    /// </summary>
    static GameObject Place(GameObject prefab, float x, float y, float angle = 0) =>
        (GameObject)Object.Instantiate(prefab, new Vector3(x, y, 0), Quaternion.Euler(0, 0, angle));

    [Fact]
    public void TheLevelIsBuiltFromItsSectionStrings()
    {
        // Section n of each |-separated string sits at x = 10 (n + 1), and 00 entries place
        // nothing. Enemies 01 and 05 land at 20 and 40, objects 02 and 03 at 10 and 30, and the
        // finish at 40, the end of the longest string.
        StartLevel("00|01|00|05", "02|00|03");
        (string, float)[] Sections(string parent) =>
            Enumerable.Range(0, Named(parent).transform.childCount).Select(i => Named(parent).transform.GetChild(i))
                .Select(t => (t.gameObject.name, t.position.x)).ToArray();
        Assert.Equal(new[] { ("Enemy Sections/01(Clone)", 20f), ("Enemy Sections/05(Clone)", 40f) }, Sections("Enemies"));
        Assert.Equal(new[] { ("Object Sections/02(Clone)", 10f), ("Object Sections/03(Clone)", 30f) }, Sections("Objects"));
        Assert.Equal(40, Named("Finish(Clone)").transform.position.x);
    }

    [Fact]
    public void FlyingALevelScoresTheGateTheKillAndTheCoreAndDoneSavesTheResult()
    {
        var game = StartLevel();
        // A drop rate of 1 on the turret prefab makes the kill drop a core, which the results
        // count as 1.
        game.EnemyPrefabs[(int)EnemyType.Turret].GetComponent<Enemy>().DropCoreRate = 1;
        // Space is held for 600 frames so the ship keeps firing through the run.
        Host.Key(KeyCode.Space, 600);
        FlyUntil(() => game.FinishedPanel.activeSelf);

        Assert.Equal("Score : 100", game.ScoreText.text);
        Assert.Equal("00:03", TextOf("TimeCompleted"));
        Assert.Equal("1", TextOf("CoresCollected"));
        Assert.Equal("2", TextOf("LivesRemaining"));
        int score = int.Parse(TextOf("FinalScore"));
        // The final score is expected to sum to 100 + 996 + 100 + 50, with one point of leeway
        // either way.
        Assert.InRange(score, 100 + 996 + 100 + 50 - 1, 100 + 996 + 100 + 50 + 1);
        // Even this total gets the low medal image.
        Assert.Equal("ScoreLowImage", game.MedalImage.sprite.name);
        Assert.False(game.PauseButton.activeSelf);

        Press("GameController", "Done");
        Frames(1);
        Assert.Equal("Map", Host.Scene);
        ReloadPrefs();
        Assert.Equal(score, PPAccess.GetInstance().GetLevelScores(0));
        Assert.Equal(1, PPAccess.GetInstance().GetCores());
    }

    [Fact]
    public void DoneKeepsABetterSavedScoreAndReturnsToTheEditorWhenTesting()
    {
        // A saved 5000 beats this run, so Done keeps it; cores end at 10 or 11, since a core drop
        // isn't certain here.
        PPAccess.GetInstance().SetLevelScore(0, 5000);
        PPAccess.GetInstance().AddCores(10);
        PPAccess.GetInstance().Store();
        var game = StartLevel();
        Host.Key(KeyCode.Space, 600);
        FlyUntil(() => game.FinishedPanel.activeSelf);
        Press("GameController", "Done");
        ReloadPrefs();
        Assert.Equal(5000, PPAccess.GetInstance().GetLevelScores(0));
        Assert.InRange(PPAccess.GetInstance().GetCores(), 10, 11);

        // With TESTING set, Done goes to Creator without the level being flown.
        sGlobal.GetInstance().TESTING = true;
        StartLevel();
        Press("GameController", "Done");
        Frames(1);
        Assert.Equal("Creator", Host.Scene);
    }

    [Fact]
    public void HoldingSpaceFiresWhileTheEnergyLasts()
    {
        var game = StartLevel();
        Frames(2);
        Host.Key(KeyCode.Space);
        Frames(1);
        Assert.Single(Lasers);
        // From the starting 50, one shot leaves about 45, with a little refill allowed.
        Assert.InRange(game.EnergySlider.value, 45, 45.1f);

        // At a cost of 60 the energy never covers another shot within these frames, so only the
        // first laser exists and the slider just refills toward 46.
        game.WeaponPrefabs[0].GetComponent<Weapon>().EnergyUse = 60;
        Host.Key(KeyCode.Space, 30);
        Frames(30);
        Assert.Single(Lasers);
        Assert.InRange(game.EnergySlider.value, 46, 46.2f);
    }

    [Fact]
    public void TouchingAnObstacleLosesTheShipAndTheNextSlotFliesASecondLater()
    {
        // Slot 2 holds ship 1, which comes in as Jet(Clone) once the first ship is lost.
        PPAccess.GetInstance().SetShip(new ShipCombo { ShipType = 1, WeaponType = 1 }, 2);
        var game = StartLevel();
        Frames(1);
        // Moving the obstacle to x 6 puts it in the ship's path.
        GameObject.FindGameObjectWithTag("Obstacle").transform.position = new Vector3(6, 0, 0);
        Frames(50);
        Assert.Null(Player);
        Assert.Equal("Score : 0", game.ScoreText.text);
        // Sixty more frames, about a second, bring in the next slot's ship, flying at x speed 9.
        Frames(60);
        Assert.Equal("Jet(Clone)", Player.name);
        Assert.Equal(9, Player.GetComponent<Rigidbody2D>().velocity.x);
    }

    [Fact]
    public void WithNoEnemyPrefabsALostShipStillComesBack()
    {
        var game = StartLevel();
        game.EnemyPrefabs = null;
        Frames(1);
        GameObject.FindGameObjectWithTag("Obstacle").transform.position = new Vector3(6, 0, 0);
        Frames(50);
        Assert.Null(Player);
        Frames(60);
        Assert.NotNull(Player);
    }

    [Fact]
    public void OutOfShipsTheResultsShowNoTime()
    {
        var game = StartLevel();
        Frames(1);
        // Each ship that comes in meets the obstacle, so the results show no time, no lives and no
        // score.
        GameObject.FindGameObjectWithTag("Obstacle").transform.position = new Vector3(6, 0, 0);
        FlyUntil(() => game.FinishedPanel.activeSelf);
        Assert.Equal("00:00", TextOf("TimeCompleted"));
        Assert.Equal("0", TextOf("LivesRemaining"));
        Assert.Equal("0", TextOf("FinalScore"));
        Assert.Equal("ScoreFailImage", game.MedalImage.sprite.name);
    }

    [Fact]
    public void PastTheFirstLineTheShipNeitherSteersNorFiresButFinishes()
    {
        var game = StartLevel(objects: "00|00|00");
        Frames(1);
        // With the enemy gone, the ship flies on until it passes x 39.2.
        Object.Destroy(GameObject.FindGameObjectWithTag("Enemy"));
        FlyUntil(() => Player.transform.position.x > 39.2f);
        // Up input and Space past that point leave the ship at height 0 and fire nothing.
        Host.Axis("Vertical", 1);
        Host.Key(KeyCode.Space, 20);
        Frames(20);
        Assert.Equal(0, Player.transform.position.y);
        Assert.Empty(Lasers);
        FlyUntil(() => game.FinishedPanel.activeSelf);
    }

    [Fact]
    public void ThePauseMenuStopsAndRestartsTime()
    {
        var game = StartLevel();
        Frames(2);
        // OpenMenu sets the time scale to 0, so the ship's x stays fixed over 30 frames.
        Press("GameController", "OpenMenu");
        Assert.Equal(0, Time.timeScale);
        Assert.True(game.MenuPanel.activeSelf);
        float x = Player.transform.position.x;
        Frames(30);
        Assert.Equal(x, Player.transform.position.x);

        Press("GameController", "CloseMenu");
        Assert.Equal(1, Time.timeScale);
        Assert.True(game.PauseButton.activeSelf);
        Press("GameController", "OpenMenu");
        // Quit puts the time scale back to 1 before returning to Map.
        Press("GameController", "Quit");
        Assert.Equal(1, Time.timeScale);
        Frames(1);
        Assert.Equal("Map", Host.Scene);
    }

    [Fact]
    public void EachCannonFiresItsLasers()
    {
        var game = StartLevel();
        Frames(2);
        // Each weapon is set up on a plain Muzzle object at (0, 2), so shot offsets are measured
        // from height 2.
        var muzzle = new GameObject("Muzzle");
        muzzle.transform.position = new Vector3(0, 2, 0);
        // For each weapon index, these hold the laser prefab name, the number of shots one
        // EngageWeapon makes, and the largest vertical offset and angle allowed. Index 5 fans 15
        // lasers within ±0.2 and ±15 degrees, and index 6 fires two within ±0.15 and ±25.
        string[] names = { "Laser", "Laser", "Big Laser", "Bubble", "Spike", "Laser", "Laser", "Parcel" };
        int[] counts = { 1, 1, 1, 1, 1, 15, 2, 1 };
        float[] heights = { 0, 0.2f, 0, 0, 0, 0.2f, 0.15f, 0 }, angles = { 0, 0, 0, 0, 0, 15, 25, 0 };
        for (int w = 0; w < names.Length; w++)
        {
            var weapon = game.WeaponPrefabs[w].GetComponent<Weapon>();
            weapon.Setup(muzzle);
            weapon.EngageWeapon();
            Assert.Equal(counts[w], Lasers.Length);
            foreach (var laser in Lasers)
            {
                Assert.Equal(names[w] + "(Clone)", laser.name);
                Assert.InRange(laser.transform.position.y - 2, -heights[w] - 0.001f, heights[w] + 0.001f);
                // Adding 180, taking the remainder by 360 and subtracting 180 maps Euler z from
                // 0..360 into -180..180, so 345 reads as -15.
                Assert.InRange((laser.transform.rotation.eulerAngles.z + 180) % 360 - 180, -angles[w] - 0.01f, angles[w] + 0.01f);
                // Each shot is destroyed and a frame run, so the next weapon's count starts from
                // zero.
                Object.Destroy(laser);
            }
            Frames(1);
        }
        // The split cannon's upper laser is expected at height 2.15 and 25 degrees, the edge of
        // its bounds above.
        var split = (LaserCannonSplit)game.WeaponPrefabs[6].GetComponent<Weapon>();
        split.EngageWeapon();
        var upper = Lasers.OrderBy(l => l.transform.position.y).Last();
        Assert.Equal(2.15f, upper.transform.position.y, 3);
        Assert.Equal(25, upper.transform.rotation.eulerAngles.z, 2);
    }

    [Fact]
    public void EachLaserKindObeysItsHitRules()
    {
        var game = StartLevel();
        Frames(2);
        var turret = game.EnemyPrefabs[(int)EnemyType.Turret];
        var block = game.ObstaclePrefabs[(int)ObstacleType.Block];
        // dynamic lets the Laser member be read from whichever Weapon subclass the prefab holds.
        GameObject LaserOf(int weapon) => ((dynamic)game.WeaponPrefabs[weapon].GetComponent<Weapon>()).Laser;

        // A basic laser kills a turret and is used up, scoring 50; against a block it is used up
        // and the block stays.
        var enemy = Place(turret, 5, -3);
        var laser = Place(LaserOf(0), 2, -3);
        Frames(10);
        Assert.True(enemy == null && laser == null);
        Assert.Equal("Score : 50", game.ScoreText.text);

        var obstacle = Place(block, 5, -3);
        laser = Place(LaserOf(0), 2, -3);
        Frames(10);
        Assert.True(laser == null && obstacle != null);

        // The spike passes through two turrets and survives. The parcel does too, then is
        // destroyed at the block moved to 27, which stays. Four more kills at 50 each take the
        // score from 50 to 250.
        var first = Place(turret, 12, -1.5f);
        var second = Place(turret, 14, -1.5f);
        var spike = Place(LaserOf(4), 10, -1.5f);
        Frames(12);
        Assert.True(first == null && second == null && spike != null);

        first = Place(turret, 22, -1.5f);
        second = Place(turret, 24, -1.5f);
        obstacle.transform.position = new Vector3(27, -1.5f, 0);
        var parcel = Place(LaserOf(7), 20, -1.5f);
        Frames(12);
        Assert.True(first == null && second == null && parcel != null);
        Frames(8);
        Assert.True(parcel == null && obstacle != null);
        Assert.Equal("Score : 250", game.ScoreText.text);

        // A shot turned 180 degrees and retargeted at the player, placed 3 ahead of it, destroys
        // the ship and the score drops back to 0.
        var shot = Place(LaserOf(0), Player.transform.position.x + 3, 0, 180);
        shot.GetComponent<Laser>().TargetGroup = WeaponTarget.Player;
        Frames(10);
        Assert.Null(Player);
        Assert.Equal("Score : 0", game.ScoreText.text);
    }
}
