/*
 * Builds a single bumpy ground line from 1400 segments with random rises, and hands its points to
 * a LineRenderer added in Start. The line is drawn in the Background sorting layer at half the
 * level ground colour. Its shape is fixed once Start has set the points, since Update does
 * nothing.
 */
using System;
using UnityEngine;

public class Grid : MonoBehaviour {
    public Material aMaterial;
    private LineRenderer line;
    private Line[] GridArray;
    private int GridCount;
    private Color TheColor;
    public float StartWidth = 2f;
    public float EndWidth = 2f;
    private float Bottom = -4.5f;
    private float Left = -10;
    private float HorizontalSpace = 0.25f;
    private float VerticalSpace = 0.5f;
    private float Z = 5;
    private int HorizontalCount = 1;
    private int VerticalCount = 1400;
    private float RaiseVariance = 1.5f;

    public void Start() {
        TheColor = sGlobal.GetInstance().LEVEL_GroundColor;
        // Only RGB is halved and alpha is kept: (1, 0.4, 0, 1) becomes (0.5, 0.2, 0, 1).
        TheColor = new Color(TheColor.r * 0.5f, TheColor.g * 0.5f, TheColor.b * 0.5f, TheColor.a);
        // With one row, the row formula gives v = Bottom = -4.5, and there are 1400 segments.
        GridCount = HorizontalCount * VerticalCount;
        GridArray = new Line[GridCount];
        float Raise = 0;
        float RaiseChance = 0;
        int Count = 0;

        float[] Raises = new float[VerticalCount + 1];
        for (int j = 0; j < VerticalCount + 1; j++) {
            RaiseChance = UnityEngine.Random.Range(0f, 1f);
            if (RaiseChance > 0.8f) {
                // About one point in five rises by up to 1.5 units, and the rest stay flat.
                Raise = UnityEngine.Random.Range(0f, RaiseVariance);
            }
            else {
                Raise = 0;
            }
            Raises[j] = Raise;
        }
        for (int i = 0; i < HorizontalCount; i++) {
            for (int j = 0; j < VerticalCount; j++) {
                Line Ln = new Line();
                float v = Bottom + (VerticalSpace - 0.03f * i) * i;
                Ln.Start = new Vector3(Left + (HorizontalSpace * j), v + Raises[j], Z);
                Ln.End = new Vector3(Left + (HorizontalSpace * (j + 1)), v + Raises[j + 1], Z);
                GridArray[Count] = Ln;
                Count++;
            }
        }
        line = (LineRenderer)this.gameObject.AddComponent(typeof(LineRenderer));
        line.SetWidth(StartWidth, EndWidth);
        // There is one vertex per segment, taken from each segment's start, so the points run 0.25
        // apart from x = -10 to 339.75.
        line.SetVertexCount(GridCount);
        line.material = aMaterial;
        line.GetComponent<Renderer>().enabled = true;
        line.GetComponent<Renderer>().sortingLayerName = "Background";
        line.SetColors(TheColor, TheColor);

        // vertices
        for (int i = 0; i < GridCount; i++) {
            line.SetPosition(i, GridArray[i].Start);
        }
    }

    void Update() {

    }
}
