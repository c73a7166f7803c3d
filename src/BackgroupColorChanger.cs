/*
 * Runs once on Awake: it picks a background material by level index, then tints that material's
 * emission with the level's ground or sky colour, dimmed by Dimmer. Both steps read the shared
 * sGlobal level data, so that data must be filled before this object wakes.
 */
using UnityEngine;

public class BackgroupColorChanger : MonoBehaviour {
    private Color TheColor;
    public bool Bottom;
    public Material[] Materials;
    public float Dimmer = 0.25f;

    private void Awake() {
        // Material Switcher
        var index = sGlobal.GetInstance().LEVEL_Index;
        // Bands of ten levels map to material slots: index 0 to 9 gives slot 0, 10 to 19 gives 1,
        // 25 gives 2, and 40 or above gives 4.
        var MaterialIndex = 0;
        if (index >= 40) {
            MaterialIndex = 4;
        }
        else if (index >= 30) {
            MaterialIndex = 3;
        }
        else if (index >= 20) {
            MaterialIndex = 2;
        }
        else if (index >= 10) {
            MaterialIndex = 1;
        }
        // Keeps the current material when Materials is null or has no entry for the chosen slot.
        Material TheMaterial = base.gameObject.GetComponent<Renderer>().material;
        if (Materials != null && MaterialIndex < Materials.Length && MaterialIndex >= 0) {
            TheMaterial = Materials[MaterialIndex];
        }
        base.gameObject.GetComponent<Renderer>().material = TheMaterial;

        // Color Changer
        if (Bottom) {
            TheColor = sGlobal.GetInstance().LEVEL_GroundColor;
        }
        else {
            TheColor = sGlobal.GetInstance().LEVEL_SkyColor;
        }
        // Only RGB is scaled and alpha is kept: with Dimmer 0.25, (1, 0.8, 0, 1) becomes (0.25,
        // 0.2, 0, 1).
        TheColor = new Color(TheColor.r * Dimmer, TheColor.g * Dimmer, TheColor.b * Dimmer, TheColor.a);
        base.gameObject.GetComponent<Renderer>().material.SetColor("_EmisColor", TheColor);
    }

}
