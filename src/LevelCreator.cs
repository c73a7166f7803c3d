/*
 * Runs an in-game level editor where a level is a row of 25 sections, each holding one index into
 * a list of enemy section names and one into a list of object section names, with index 0 meaning
 * empty. OnGUI draws an immediate-mode interface laid out for 1024x576 and scaled to the screen.
 * It lets the user step the camera between sections and cycle each section's enemy and object, and
 * through a menu save, load, clear, test or quit. LoadEnemy and LoadObject keep one spawned prefab
 * per section keyed by ActiveElement, so callers must set ActiveElement first. Levels travel as
 * two pipe-separated strings, through LevelHelper for saving and through sGlobal for testing.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelCreator : MonoBehaviour {

    /// <summary>
    /// Number of sections in a level; it sizes both index arrays, fixes the token count of each
    /// saved string and bounds ActiveElement to 0..24.
    /// </summary>
    int MaxElement = 25;
    /// <summary>
    /// World width of one section: the editor spawns section i at x = i * 10 and moves the camera
    /// by this amount per step.
    /// </summary>
    int SectionSize = 10;
    /// <summary>
    /// Spawned enemy section for each section index, with at most one entry per key; LoadEnemy
    /// replaces entries and Clear empties the dictionary.
    /// </summary>
    private Dictionary<int, GameObject> Enemies;
    private Dictionary<int, GameObject> Objects;
    public GameObject[] EnemyPrefabs;
    /// <summary>
    /// Per-section index into EnemyAssetNames (GenerationObjects does the same for
    /// ObjectAssetNames); 0 stands for an empty section and is written as "00".
    /// </summary>
    int[] GenerationEnemies;
    int[] GenerationObjects;
    private int IndexNumber;
    /// <summary>
    /// Section being edited, and also the dictionary key LoadEnemy and LoadObject use, which is why
    /// LoadLevel sets it temporarily for each section it restores.
    /// </summary>
    private int ActiveElement;
    /// <summary>
    /// Screen size divided by the 1024x576 layout size; OnGUI scales every Rect by these, e.g. a
    /// 1920x1080 screen gives 1.875 on both axes.
    /// </summary>
    float resolution_ratio_x;
    float resolution_ratio_y;

    float actual_height;
    float actual_width;
    /*********************
     * Gui Management
     */
    Rect MoveLeft = new Rect(0, native_height * 0.5f - 32, 64, 64);
    /// <summary>
    /// These rects, like MoveLeft above, are in layout units rather than pixels; they read the
    /// static native_width and native_height, which are set before any instance field is
    /// initialised.
    /// </summary>
    Rect MoveRight = new Rect(native_width - 64, native_height * 0.5f - 32, 64, 64);
    Rect ShiftEnemiesUp = new Rect(native_width * 0.25f - 32, 0, 64, 64);
    Rect ShiftObjectsUp = new Rect(native_width * 0.75f - 32, 0, 64, 64);
    Rect ShiftEnemiesDown = new Rect(native_width * 0.25f - 32, native_height - 64, 64, 64);
    Rect ShiftObjectsDown = new Rect(native_width * 0.75f - 32, native_height - 64, 64, 64);
    Rect LevelNameLabelRect = new Rect(native_width * 0.50f - 64, native_height * 0.1f + 22, 128, 32);
    Rect LevelNameRect = new Rect(native_width * 0.50f - 77.5f, native_height * 0.1f + 64, 156, 32);
    Rect SaveButton = new Rect(native_width - 72, 80, 64, 64);
    Rect LoadButton = new Rect(native_width - 72, 152, 64, 64);
    Rect QuitButtonRect = new Rect(native_width - 72, 368, 64, 64);
    Rect TestButtonRect = new Rect(native_width - 72, 224, 64, 64);
    Rect ClearButtonRect = new Rect(native_width - 72, 296, 64, 64);
    /// <summary>
    /// Confirm button shared by the save form and the load form; MenuState decides which action it
    /// runs.
    /// </summary>
    Rect ConfirmButtonRect = new Rect(native_width * 0.50f - 64, native_height * 0.1f + 256, 128, 128);
    Rect ErrorTextRect = new Rect(native_width * 0.50f - 64, native_height * 0.1f + 440, 256, 64);
    Rect MenuButtonRect = new Rect(native_width - 72, 8, 64, 64);
    /// <summary>
    /// Full-height strip 80 units wide on the right edge, behind the menu buttons that sit at x =
    /// native_width - 72.
    /// </summary>
    Rect MenuRect = new Rect(native_width - 80, 0, 80, native_height);
    Rect SectionIndexRect = new Rect(native_width * 0.10f - 32, native_height * 0.1f, 80, 32);
    Rect FormBoxRect = new Rect(100, 50, 824, 400);

    /// <summary>
    /// Count of enemy section assets to offer; Start builds that many names, so the cycling buttons
    /// wrap within 0..MaxEnemyAssets-1.
    /// </summary>
    public int MaxEnemyAssets;
    public int MaxObjectAssets;
    bool MenuOpen;
    /// <summary>
    /// Zero-padded names such as "07" or "12"; each name is both the Resources file name under the
    /// section folders and the token stored in saved strings.
    /// </summary>
    string[] EnemyAssetNames;
    string[] ObjectAssetNames;
    public Texture2D TexObjInc;
    public Texture2D TexObjDec;
    public Texture2D TexEneInc;
    public Texture2D TexEneDec;
    public Texture2D TexMovRht;
    /// <summary>
    /// Bound to the save form's text field, and also filled by clicking a level in the load list,
    /// which is what the load Confirm button looks up.
    /// </summary>
    private string LevelName = string.Empty;
    public Texture2D TexMovLft;
    public Texture2D TexBlkBak;
    public GUIStyle BlankStyle;
    public GUIStyle MenuStyle;
    public GUIStyle TextStyle;

    LevelHelper mLevelHelper;


    static float native_height = 576.0f;
    static float native_width = 1024.0f;


    int MenuState;// 0 = default,1 = save,2 = Load
            
    string ErrorText = string.Empty;
    /// <summary>
    /// Levels listed per load page, shown as two rows of halfpage (4) buttons.
    /// </summary>
    int pageSize = 8;
    int LoadPage;
    int halfpage;
    int maxForPage;
    int listIndex;
    /// <summary>
    /// Index into mLevelHelper.Levels of the highlighted level; it starts at 0, so the first level
    /// is tinted before any click.
    /// </summary>
    int SelectedIndex;



    /// <summary>
    /// Order matters: LevelHelper loads saved levels first, then the arrays are sized, and only
    /// then can LoadLevel write into them for a level returning from a test run.
    /// </summary>
    void Start()
    {
        mLevelHelper = new LevelHelper();
        mLevelHelper.Init();

        actual_height = Screen.height;
        actual_width = Screen.width;
        resolution_ratio_y = actual_height / native_height;
        resolution_ratio_x = actual_width / native_width;
        halfpage = pageSize / 2;
        listIndex = (LoadPage * pageSize);
        Enemies = new Dictionary<int, GameObject>();
        Objects = new Dictionary<int, GameObject>();
        GenerationEnemies = new int[MaxElement];
        GenerationObjects = new int[MaxElement];
        EnemyAssetNames = new string[MaxEnemyAssets];
        ObjectAssetNames = new string[MaxObjectAssets];
        for (int i = 0; i < MaxEnemyAssets; i++)
        {
            // Pads single digits, e.g. 3 becomes "03"; from 100 on, names have three digits.
            if (i < 10)
            {
                EnemyAssetNames[i] = "0" + i;
            }
            else
            {
                EnemyAssetNames[i] = i.ToString();
            }
        }

        for (int i = 0; i < MaxObjectAssets; i++)
        {
            if (i < 10)
            {
                ObjectAssetNames[i] = "0" + i;
            }
            else
            {
                ObjectAssetNames[i] = i.ToString();
            }
        }
        for (int i = 0; i < MaxElement; i++)
        {
            GenerationEnemies[i] = 0;
            GenerationObjects[i] = 0;
        }
        // After a Test run this scene is entered with TESTING set, so the editor rebuilds the
        // tested strings and name instead of starting blank.
        if (sGlobal.GetInstance().TESTING == true)
        {
            LevelInfo tmp = new LevelInfo();
            tmp.LevelName = "00";
            tmp.EnemiesString = sGlobal.GetInstance().LEVEL_Enemies;
            tmp.ObjectsString = sGlobal.GetInstance().LEVEL_Objects;
            LevelName = sGlobal.GetInstance().LEVEL_Name;
            LoadLevel(tmp);
        }
    }
    void OnGUI()
    {

        // Scales the whole GUI from layout units to the real screen, so hit testing and drawing
        // both use the native rects.
        GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(resolution_ratio_x, resolution_ratio_y, 1));

        if (MenuOpen)
        {
            GUI.DrawTexture(MenuRect, TexBlkBak);
            if (GUI.Button(MenuButtonRect, "Close", MenuStyle))
            {
                MenuOpen = !MenuOpen;
                GetComponent<AudioSource>().Play();
            }
            
        }
        else
        {
            GUI.DrawTexture(MenuButtonRect, TexBlkBak);
            if (GUI.Button(MenuButtonRect, "Menu", MenuStyle))
            {
                MenuOpen = !MenuOpen;
                // Opening the menu always returns to the main page and drops any earlier message.
                MenuState = 0;
                ErrorText = string.Empty;
                GetComponent<AudioSource>().Play();
            }
            

        }




        if (MenuOpen)
        {
            if (MenuState == 0)
            {
                if (GUI.Button(SaveButton, "Save", MenuStyle))
                {
                    MenuState = 1;
                    GetComponent<AudioSource>().Play();
                }
                if (GUI.Button(LoadButton, "Load", MenuStyle))
                {
                    MenuState = 2;
                    GetComponent<AudioSource>().Play();
                }

                // Stores the current layout, name and fixed ground and sky colours in sGlobal,
                // then switches to the generation scene, which reads them.
                if (GUI.Button(TestButtonRect, "Test", MenuStyle))
                {
                    sGlobal.GetInstance().LEVEL_Enemies = getEnemiesString();
                    sGlobal.GetInstance().LEVEL_Objects = getObjectsString();
                    sGlobal.GetInstance().LEVEL_Name = LevelName;
                    sGlobal.GetInstance().TESTING= true;
                    sGlobal.GetInstance().LEVEL_GroundColor = new Color(0.0f, 0.161f, 0.0f);
                    sGlobal.GetInstance().LEVEL_SkyColor = Color.blue;
                    SceneManager.LoadScene("GenerationLevel");
                }
                if (GUI.Button(ClearButtonRect,"Clear",MenuStyle))
                {
                    GetComponent<AudioSource>().Play();
                    Clear();
                }
                if (GUI.Button(QuitButtonRect, "Quit", MenuStyle))
                {
                    SceneManager.LoadScene("Menu");
                }
            }
            else if (MenuState == 1)
            {
                // Save form: the name is typed here and Confirm stores the level.
                GUI.DrawTexture(FormBoxRect, TexBlkBak);
                GUI.Label(ErrorTextRect, ErrorText, TextStyle);
                GUI.Label(LevelNameLabelRect, "Enter level name: ", TextStyle);
                LevelName = GUI.TextField(LevelNameRect, LevelName, 50);
                if (GUI.Button(ConfirmButtonRect, "Confirm", MenuStyle))
                {
                    GetComponent<AudioSource>().Play();
                    // An empty name is rejected with a message, and the form stays open.
                    if (string.IsNullOrEmpty(LevelName))
                    {
                        ErrorText = "Please supply a name for the level.";
                    }
                    else
                    {
                        LevelInfo mLevel = new LevelInfo();
                        mLevel.LevelName = LevelName;
                        mLevel.EnemiesString = getEnemiesString();
                        mLevel.ObjectsString = getObjectsString();
                        // AddLevel replaces a level with the same name or appends it, and Save
                        // then writes the whole list to disk; the returned notice is shown with a
                        // suffix.
                        ErrorText = mLevelHelper.AddLevel(mLevel);
                        mLevelHelper.Save();
                        ErrorText += " ... Level Saved";
                        MenuState = 0;
                    }
                }
            }else if (MenuState == 2)
            {
                GUI.DrawTexture(FormBoxRect, TexBlkBak);
                GUI.Label(ErrorTextRect, ErrorText, TextStyle);
                // Last zero-based page; 17 levels give 16 / 8 = 2, so pages 0 to 2, and with no
                // levels C# truncates -1 / 8 to 0.
                int maxpages = ((mLevelHelper.Levels.Count - 1) / pageSize );                
                if (LoadPage > 0)
                {
                    if (GUI.Button(MoveLeft, TexMovLft, BlankStyle))
                    {
                        LoadPage--;
                    }
                }
                if (LoadPage < maxpages)
                {
                    if (GUI.Button(MoveRight, TexMovRht, BlankStyle))
                    {
                        LoadPage++;
                    }
                }

                // Slot position within the current page, 0 to 7, which decides the button's row
                // and column.
                int tmpCount = 0;
                // Page range of list indices, e.g. LoadPage 2 covers 16 up to but not including
                // 24.
                listIndex = (LoadPage * pageSize);
                maxForPage = ((LoadPage * (pageSize)) + pageSize);
                for (int i = listIndex; i < maxForPage; i++)
                {
                    if (i < mLevelHelper.Levels.Count)
                    {
                        if (mLevelHelper.Levels != null && mLevelHelper.Levels.Count >= 1)
                        {
                            if (i == SelectedIndex)
                            {
                                GUI.color = Color.green;
                            }
                            // Slots 0 to 3 go in the row at y = 100 and slots 4 to 7 in the row at
                            // y = 210, each at x = 292 + 110 * column.
                            if (tmpCount < halfpage)
                            {
                                if (GUI.Button(new Rect(292 + (110 * tmpCount), 100, 100, 100), mLevelHelper.Levels[i].LevelName, MenuStyle))
                                {
                                    SelectedIndex = i;
                                    LevelName = mLevelHelper.Levels[i].LevelName;
                                }
                            }
                            else
                            {
                                if (GUI.Button(new Rect(292 + (110 * (tmpCount - halfpage)), 210, 100, 100), mLevelHelper.Levels[i].LevelName, MenuStyle))
                                {
                                    SelectedIndex = i;
                                    LevelName = mLevelHelper.Levels[i].LevelName;

                                }
                            }
                        }
                    }
                    // Resets the tint after each slot so only the selected level's button is drawn
                    // green.
                    GUI.color = Color.white;
                    tmpCount++;

                }
                // Clear runs before the lookup, so a name that matches no level leaves the editor
                // empty with the "Level not found." message.
                if (GUI.Button(ConfirmButtonRect, "Confirm", MenuStyle))
                {
                    GetComponent<AudioSource>().Play();
                    Clear();
                    if (LevelName == null)
                    {
                        ErrorText = "Please supply a name for the level.";
                    }
                    else
                    {
                        LevelInfo tmp = mLevelHelper.GetLevel(LevelName);
                        // GetLevel returns a fresh LevelInfo when no name matches, and a null
                        // EnemiesString is taken as that case.
                        if (tmp.EnemiesString == null)
                        {
                            ErrorText = "Level not found.";
                        }
                        else
                        {
                            ErrorText = "Level loaded succesfully.";
                            LoadLevel(tmp);
                            MenuState = 0;
                        }
                    }
                }
            }

        }
        else
        {
            // Shows the section number counted from 1.
            GUI.Label(SectionIndexRect, "Section : " + (ActiveElement + 1), TextStyle);
            // The button is evaluated before the bound check, so it stays drawn at the ends but
            // does nothing there.
            if (GUI.Button(MoveLeft, TexMovLft, BlankStyle) && ActiveElement > 0)
            {
                GetComponent<AudioSource>().Play();
                // Moves the camera by one section so the newly active section comes into view.
                Camera.main.transform.Translate(new Vector3(-SectionSize, 0, 0));
                ActiveElement--;
            }
            if (GUI.Button(MoveRight, TexMovRht, BlankStyle) && ActiveElement < MaxElement - 1)
            {
                GetComponent<AudioSource>().Play();
                Camera.main.transform.Translate(new Vector3(SectionSize, 0, 0));
                ActiveElement++;

            }
            // This button uses the decrement texture and steps the index down, wrapping from 0 to
            // the last name; with 5 assets, 0 becomes 4 and "04" is loaded.
            if (GUI.Button(ShiftEnemiesUp, TexEneDec, BlankStyle))
            {
                GetComponent<AudioSource>().Play();
                if (GenerationEnemies[ActiveElement] > 0)
                    GenerationEnemies[ActiveElement]--;
                else
                    GenerationEnemies[ActiveElement] = EnemyAssetNames.Length - 1;
                // LoadEnemy replaces whatever prefab this section had; index 0 ("00") only removes
                // it.
                LoadEnemy(EnemyAssetNames[GenerationEnemies[ActiveElement]], new Vector3(ActiveElement * SectionSize, 0f, 0f));
            }
            if (GUI.Button(ShiftObjectsUp, TexObjDec, BlankStyle))
            {
                GetComponent<AudioSource>().Play();
                if (GenerationObjects[ActiveElement] > 0)
                    GenerationObjects[ActiveElement]--;
                else
                    GenerationObjects[ActiveElement] = ObjectAssetNames.Length - 1;

                LoadObject(ObjectAssetNames[GenerationObjects[ActiveElement]], new Vector3(ActiveElement * SectionSize, 0f, 0f));
            }
            // Steps the index up and wraps from the last name back to 0, which empties the
            // section.
            if (GUI.Button(ShiftEnemiesDown, TexEneInc, BlankStyle))
            {
                GetComponent<AudioSource>().Play();
                if (GenerationEnemies[ActiveElement] < EnemyAssetNames.Length - 1)
                    GenerationEnemies[ActiveElement]++;
                else
                    GenerationEnemies[ActiveElement] = 0;
                LoadEnemy(EnemyAssetNames[GenerationEnemies[ActiveElement]], new Vector3(ActiveElement * SectionSize, 0f, 0f));
            }
            if (GUI.Button(ShiftObjectsDown, TexObjInc, BlankStyle))
            {
                GetComponent<AudioSource>().Play();
                if (GenerationObjects[ActiveElement] < ObjectAssetNames.Length - 1)
                    GenerationObjects[ActiveElement]++;
                else
                    GenerationObjects[ActiveElement] = 0;

                LoadObject(ObjectAssetNames[GenerationObjects[ActiveElement]], new Vector3(ActiveElement * SectionSize, 0f, 0f));
            }

        }
    }
    void LevelDropDown()
    {
    }

    /// <summary>
    /// Builds one token per section joined by '|': if sections 0 and 2 hold indices 3 and 12, the
    /// result starts "03|00|12|00|..." and has 25 tokens and 24 separators.
    /// </summary>
    private string getEnemiesString()
    {
        string SectionString = string.Empty;
        for (int i = 0; i < MaxElement; i++)
        {
            if (GenerationEnemies[i] != 0)
                SectionString += EnemyAssetNames[GenerationEnemies[i]];
            else
                SectionString += "00";
            // No separator follows the last section, so LevelGenerator and LoadLevel see exactly
            // 25 tokens.
            if (i < MaxElement - 1) SectionString += "|";

        }
        return SectionString;
    }
    /// <summary>
    /// Same format as getEnemiesString, built from the object indices.
    /// </summary>
    private string getObjectsString()
    {
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < MaxElement; i++)
        {
            if (GenerationObjects[i] != 0)
                sb.Append(ObjectAssetNames[GenerationObjects[i]]);
            else
                sb.Append("00");
            if (i < MaxElement - 1)
                sb.Append("|");
        }
        return sb.ToString();
    }
    /// <summary>
    /// Restores sections from the two strings without clearing first: token i maps to section i,
    /// "00" tokens are skipped, and any other section keeps its current prefab and index.
    /// </summary>
    private void LoadLevel(LevelInfo info)
    {
        int TmpStore = ActiveElement;
        char[] splitter = { '|' };
        // RemoveEmptyEntries drops only empty tokens; "00" tokens keep their places, so positions
        // still match section numbers.
        string[] EnemyArray = info.EnemiesString.Split(splitter, StringSplitOptions.RemoveEmptyEntries);
        string[] ObjectArray = info.ObjectsString.Split(splitter, StringSplitOptions.RemoveEmptyEntries);

        for (int i = 0; i < EnemyArray.Length; i++)
        {
            if (EnemyArray[i] != "00")
            {
                // LoadEnemy keys by ActiveElement, so it is pointed at section i here and restored
                // from TmpStore once both loops end.
                ActiveElement = i;
                GenerationEnemies[i] = GetEnemyAssetIndexOf(EnemyArray[i]);
                LoadEnemy(EnemyArray[i], new Vector3(i * SectionSize, 0f, 0f));
            }
        }
        for (int i = 0; i < ObjectArray.Length; i++)
        {
            if (ObjectArray[i] != "00")
            {
                ActiveElement = i;
                GenerationObjects[i] = GetObjectAssetIndexOf(ObjectArray[i]);
                LoadObject(ObjectArray[i], new Vector3(i * SectionSize, 0f, 0f));
            }
        }
        ActiveElement = TmpStore;
    }
    /// <summary>
    /// Linear search that returns the first index whose name equals assetName exactly, or -1 when
    /// none does.
    /// </summary>
    private int GetEnemyAssetIndexOf(string assetName)
    {
        int idx = -1;
        for (int i = 0; i < EnemyAssetNames.Length; i++)
        {
            if (EnemyAssetNames[i].Equals(assetName))
            {
                idx = i;
                break;
            }
        }
        return idx;
    }
    private int GetObjectAssetIndexOf(string assetName)
    {
        int idx = -1;
        for (int i = 0; i < ObjectAssetNames.Length; i++)
        {
            if (ObjectAssetNames[i].Equals(assetName))
            {
                idx = i;
                break;
            }
        }
        return idx;
    }


    /// <summary>
    /// Destroys the section's current enemy prefab and stops there for "00"; otherwise it loads
    /// "Enemy Sections/&lt;name&gt;" from Resources at AtPos and records it under ActiveElement.
    /// </summary>
    private void LoadEnemy(string EnemyString, Vector3 AtPos)
    {
        if (Enemies.ContainsKey(ActiveElement))
        {
            Destroy(Enemies[ActiveElement].gameObject);
            Enemies.Remove(ActiveElement);
        }
        if (EnemyString == "00") return;
        GameObject obj =
                 (GameObject)Instantiate
                 (Resources.Load("Enemy Sections/" + EnemyString), AtPos, Quaternion.identity);
        EnemySpawn[] spawns = obj.GetComponentsInChildren<EnemySpawn>();
        // Each EnemySpawn child gets an EnemyPrefabs entry picked by its myType cast to int,
        // parented to the section so destroying the section removes it too; this step is skipped
        // when EnemyPrefabs is unset or empty.
        if (EnemyPrefabs != null && EnemyPrefabs.Length > 0)
        {
            for (int i = 0; i < spawns.Length; i++)
            {
                GameObject toSpawn = (GameObject)Instantiate(EnemyPrefabs[(int)spawns[i].myType], spawns[i].transform.position, spawns[i].transform.rotation);
                toSpawn.transform.parent = obj.transform;
            }
        }
        Enemies.Add(ActiveElement, obj);
    }
    /// <summary>
    /// Same replace-or-remove steps as LoadEnemy, loading from "Object Sections/" with no child
    /// spawning.
    /// </summary>
    private void LoadObject(string ObjectString, Vector3 AtPos)
    {
        if (Objects.ContainsKey(ActiveElement))
        {
            Destroy(Objects[ActiveElement].gameObject);
            Objects.Remove(ActiveElement);
        }
        if (ObjectString == "00") return;
        GameObject obj =
                 (GameObject)Instantiate
                 (Resources.Load("Object Sections/" + ObjectString), AtPos, Quaternion.identity);
        Objects.Add(ActiveElement, obj);
    }

    /// <summary>
    /// Destroys every spawned section, empties both dictionaries and resets all indices to 0; the
    /// camera position and ActiveElement stay as they are.
    /// </summary>
    void Clear()
    {
        if (Objects != null)
        {
            for (int i = 0; i < MaxElement; i++)
            {
                if (Objects.ContainsKey(i))
                {
                    Destroy(Objects[i].gameObject);
                }
            }
        }
        if (Enemies != null)
        {
            for (int i = 0; i < MaxElement; i++)
            {
                if (Enemies.ContainsKey(i))
                {
                    Destroy(Enemies[i].gameObject);
                }
            }
        }

        // Runs after the destroy loops, since those read the dictionaries to find what to destroy.
        Objects.Clear();
        Enemies.Clear();
        for (int i = 0; i < MaxElement; i++)
        {
            GenerationEnemies[i] = 0;
            GenerationObjects[i] = 0;
        }
    }
}
