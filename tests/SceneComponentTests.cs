/*
 * Checks scene scripts in GenerationLevel and Map: the camera follow, background materials and
 * colours by level band, the ground line and GL grid, the jukebox and line drawer, map camera
 * panning, and exploder and floater motion. StartLevel loads an empty level with a given index and
 * ground colour and a fixed sky colour.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SceneComponentTests : GameTest
{
    /// <summary>
    /// Background emission is a quarter of these: ground 0.4, 0.8, 0.2 gives 0.1, 0.2, 0.05 and sky
    /// 1, 0.8, 0.4 gives 0.25, 0.2, 0.1; the ground line uses half.
    /// </summary>
    static readonly Color Ground = new Color(0.4f, 0.8f, 0.2f, 1), Sky = new Color(1, 0.8f, 0.4f, 1);

    static void StartLevel(int index, Color ground)
    {
        var level = sGlobal.GetInstance();
        level.LEVEL_Enemies = "00";
        level.LEVEL_Objects = "00";
        level.LEVEL_Index = index;
        level.LEVEL_GroundColor = ground;
        level.LEVEL_SkyColor = Sky;
        Load("GenerationLevel");
    }

    static Renderer Background(string name) => Named(name).GetComponent<Renderer>();

    [Fact]
    public void TheCameraKeepsFourAheadOfTheShipOnItsTrailLayer()
    {
        StartLevel(0, Ground);
        Frames(30);
        var ship = GameObject.FindGameObjectWithTag("Player").transform;
        var camera = Camera.main.transform.position;
        // The camera leads the ship by 4, allowing it to trail that by up to 7/60, one frame of
        // movement at 7 units a second and 60 frames.
        Assert.InRange(camera.x - ship.position.x, 4 - 7 / 60f - 0.001f, 4.001f);
        Assert.Equal((0f, -10f), (camera.y, camera.z));
        Assert.Equal("PlayerArea", ship.GetComponentsInChildren<TrailRenderer>().Single().sortingLayerName);
    }

    [Fact]
    public void BackgroundsTakeTheMaterialOfTheLevelBandAndTheDimmedLevelColour()
    {
        // Index 25 gives the third band and index 40 the fifth, in line with bands ten levels
        // wide.
        StartLevel(25, Ground);
        Assert.Equal("Ground 3", Background("Bottom Background").material.name);
        Assert.Equal(new Color(0.1f, 0.2f, 0.05f, 1), Background("Bottom Background").material.GetColor("_EmisColor"));
        Assert.Equal("Sky 3", Background("Top Background").material.name);
        Assert.Equal(new Color(0.25f, 0.2f, 0.1f, 1), Background("Top Background").material.GetColor("_EmisColor"));

        StartLevel(40, Ground);
        Assert.Equal("Ground 5", Background("Bottom Background").material.name);
    }

    [Fact]
    public void TheGroundLinesAreDrawnInTheGroundColour()
    {
        StartLevel(0, Ground);
        var ridge = Named("Grid").GetComponent<LineRenderer>();
        // The ridge has 1400 points 0.25 apart from x -10, so the last is at -10 + 0.25 × 1399 =
        // 339.75, and all lie between heights -4.5 and -3.
        Assert.Equal(1400, ridge.positionCount);
        Assert.Equal(new Color(0.2f, 0.4f, 0.1f, 1), ridge.startColor);
        Assert.Equal("Background", ridge.sortingLayerName);
        Assert.All(Enumerable.Range(0, 1400).Select(ridge.GetPosition), p => Assert.InRange(p.y, -4.5f, -3f));
        Assert.Equal(-10 + 0.25f * 1399, ridge.GetPosition(1399).x, 3);

        var grid = Find<GLGrid>();
        Assert.Equal(Ground, Private<Color>(grid, "TheColor"));
        // GridArray holds eight lines for each ridge point.
        Assert.Equal(8 * 1400, Private<Line[]>(grid, "GridArray").Length);
        // A fully transparent ground colour leaves the grid red.
        StartLevel(0, new Color(0, 0, 0, 0));
        Assert.Equal(Color.red, Private<Color>(Find<GLGrid>(), "TheColor"));
    }

    [Fact]
    public void TheJukeBoxPlaysOneOfItsTracksAndSpaceMarksTheLineStart()
    {
        StartLevel(0, Ground);
        var jukebox = Find<JukeBox>();
        var audio = jukebox.GetComponent<AudioSource>();
        Assert.Contains(audio.clip, jukebox.TrackList);
        Assert.True(audio.isPlaying);

        // A click at (256, 144) with Space down stores the start vertex as (0.25, 0.75), not as
        // the pixel values.
        Host.Click(256, 144);
        Host.Key(KeyCode.Space);
        Frames(1);
        Assert.Equal(new Vector3(0.25f, 0.75f, 0), Private<Vector3>(Find<LineDrawer>(), "startVertex"));
    }

    [Fact]
    public void TheMapCameraPansWithTheAxes()
    {
        Load("Map");
        Host.Axis("Horizontal", 1);
        Host.Axis("Vertical", -1);
        Frames(10);
        var position = Find<MapCamera>().transform.position;
        Assert.Equal(1, position.x, 3);
        Assert.Equal(-1, position.y, 3);
    }

    [Fact]
    public void ExplodersPulseAndFloatersDriftAroundWhereTheyStart()
    {
        StartLevel(0, Ground);
        var game = Find<GameController>();
        // Over 300 frames the exploder's scale takes only the values 1 and 3, while the floater
        // keeps x 8 and its y stays within -4.5 to -1.5 around its start at -3.
        var exploder = (GameObject)Object.Instantiate(game.EnemyPrefabs[(int)EnemyType.Exploder], new Vector3(5, -3, 0), Quaternion.identity);
        var floater = (GameObject)Object.Instantiate(game.EnemyPrefabs[(int)EnemyType.BasicFloater], new Vector3(8, -3, 0), Quaternion.identity);
        var scales = new System.Collections.Generic.HashSet<float>();
        for (int i = 0; i < 300; i++)
        {
            Frames(1);
            scales.Add(exploder.transform.localScale.x);
            Assert.Equal(8, floater.transform.position.x);
            Assert.InRange(floater.transform.position.y, -4.5f, -1.5f);
        }
        Assert.Equal(new[] { 1f, 3f }, scales.OrderBy(s => s));
        // The floater must actually have moved off -3 by the end.
        Assert.NotEqual(-3, floater.transform.position.y);
    }
}
