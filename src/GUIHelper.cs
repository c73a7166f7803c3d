/*
 * Holds the ratios between the current screen size and a 1024×576 reference, and turns them into a
 * scale matrix. Init must fill the ratios first, since they stay 0 until it runs.
 */
using UnityEngine;

public class GUIHelper {
    static float native_height = 576.0f;
    static float native_width = 1024.0f;
    float resolution_ratio_x;
    float resolution_ratio_y;
    float actual_height;
    float actual_width;

    private void Init() {
        actual_height = Screen.height;
        actual_width = Screen.width;
        // For example, a 1920×1080 screen gives a ratio of 1.875 on both axes.
        resolution_ratio_y = actual_height / native_height;
        resolution_ratio_x = actual_width / native_width;
    }

    private Matrix4x4 GetRsolutionMatrix() {
        return Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity,
          new Vector3(resolution_ratio_x, resolution_ratio_y, 1));
    }
}
