/*
 * Builds a bumpy line grid once in Start and draws it with immediate-mode GL before each camera
 * render. It is made of eight rows of 1400 short segments, and every row uses the same column of
 * random heights, so the bumps line up vertically. The colour is the level ground colour from
 * sGlobal. OnPreRender only fires when this component sits on a camera's object.
 */
using System;
using UnityEngine;

public class GLGrid : MonoBehaviour {
    public Material aMaterial;
    private Line[] GridArray;
    private int GridCount;
    private Color TheColor;
    private float Bottom = -4.5f;
    private float Left = -10;
    private float HorizontalSpace = 0.25f;
    private float VerticalSpace = 0.25f;
    private float Z = 5;
    private int HorizontalCount = 8;
    private int VerticalCount = 1400;

    public void Start() {
        TheColor = sGlobal.GetInstance().LEVEL_GroundColor;
        // A ground colour with all four components at zero falls back to opaque red.
        if (TheColor.Equals(new Color(0f, 0f, 0f, 0f))) {
            TheColor = new Color(1f, 0f, 0f, 1f);
        }
        // 8 × 1400 gives 11,200 segments, each drawn every frame.
        GridCount = HorizontalCount * VerticalCount;
        GridArray = new Line[GridCount];
        float Raise = 0;
        float RaiseChance = 0;
        int Count = 0;

        // One extra height so segment j can end at Raises[j + 1]; about 20% of points get a random
        // raise of 0-1.
        float[] Raises = new float[VerticalCount + 1];
        for (int j = 0; j < VerticalCount + 1; j++) {
            RaiseChance = UnityEngine.Random.Range(0f, 1f);
            if (RaiseChance > 0.8f) {
                Raise = UnityEngine.Random.Range(0f, 1f);
            }
            else {
                Raise = 0;
            }
            Raises[j] = Raise;
        }
        for (int i = 0; i < HorizontalCount; i++) {
            for (int j = 0; j < VerticalCount; j++) {
                Line Ln = new Line();
                // Row spacing shrinks as i grows: row 0 sits at -4.5, row 1 at -4.28 and row 2 at
                // -4.12; the rows peak near row 4 at -3.98, and row 7 falls back to -4.22.
                float v = Bottom + (VerticalSpace - 0.03f * i) * i;
                // x steps by 0.25 from -10, so each row spans x = -10 to 340.
                Ln.Start = new Vector3(Left + (HorizontalSpace * j), v + Raises[j], Z);
                Ln.End = new Vector3(Left + (HorizontalSpace * (j + 1)), v + Raises[j + 1], Z);
                GridArray[Count] = Ln;
                Count++;
            }
        }
    }

    void OnGUI() {

    }

    void OnPreRender() {
        DrawGrid();
    }
    // Will be called after all regular rendering is done
    void OnPostRender() {

    }

    private void DrawGrid() {
        Debug.Log("DrawingGrid");
        // SetPass binds the material's first pass for the GL calls that follow, so it must come
        // before GL.Begin.
        aMaterial.SetPass(0);
        aMaterial.renderQueue = 0;
        GL.Begin(GL.LINES);
        GL.Color(TheColor);
        for (int i = 0; i < GridCount; i++) {
            GL.Vertex(GridArray[i].Start);
            GL.Vertex(GridArray[i].End);
        }
        GL.End();
    }

    void OnApplicationQuit() {

    }
}
