/*
 * Spins the object about its Z axis and loads the scene named by LoadLevelName once a short delay
 * has passed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadingGraphic : MonoBehaviour
{
    private float LoadTime = 2.5f;
    private float LoadTimer;
    public bool SplashScreen = false;
    // Use this for initialization
    void Start()
    {
        if (SplashScreen)
        {
        }
        // With int arguments, Random.Range(0, 2) returns 0 or 1, so the scene loads 2.5 or 3.5
        // seconds after Start.
        LoadTimer = Time.time + LoadTime + Random.Range(0, 2);
    }

    // Update is called once per frame
    public bool Spin = true;
    public string LoadLevelName = "GenerationLevel";
    void Update()
    {
        if (Spin)
        {
            this.transform.Rotate(new Vector3(0, 0, 20) * Time.deltaTime);
        }
        if (LoadTimer < Time.time)
        {
            SceneManager.LoadScene(LoadLevelName);
        }
    }
}
