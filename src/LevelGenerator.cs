/*
 * Builds the playable level from the two pipe-separated section strings that the editor's Test
 * button leaves in sGlobal. Awake finds the two parent objects by tag, then LoadEnemies and
 * LoadObjects load each non-"00" token from Resources under its parent. LoadObjects finally places
 * FinishObject just past the last section.
 */
using UnityEngine;
using System;

public class LevelGenerator : MonoBehaviour
{

    public string EnemyGenerator;
    public string ObjectGenerator;
    
    GameObject EnemyParent;
    GameObject ObjectParent;
    public GameObject FinishObject;

    /// <summary>
    /// Section spacing; unlike the editor, section i is placed at x = 10 + i * 10, one section
    /// further right.
    /// </summary>
    int SectionSize = 10;
    void Awake()
    {
        EnemyParent = GameObject.FindGameObjectWithTag("EnemyParent");
        ObjectParent = GameObject.FindGameObjectWithTag("ObjectParent");


        EnemyGenerator = sGlobal.GetInstance().LEVEL_Enemies;
        ObjectGenerator = sGlobal.GetInstance().LEVEL_Objects;
        LoadEnemies(EnemyGenerator);
        LoadObjects(ObjectGenerator);
    }
    void LoadEnemies(string EnemyString)
    {

        char[] splitter = { '|' };
        string[] EnemyArray = EnemyString.Split(splitter, StringSplitOptions.RemoveEmptyEntries);
        for (int i = 0; i < EnemyArray.Length; i++)
        {
            if (EnemyArray[i] != "00")
            {
                GameObject tmp = (GameObject)Instantiate(Resources.Load("Enemy Sections/" + EnemyArray[i]), new Vector3(SectionSize + (i * SectionSize), 0, 0), Quaternion.identity);
                tmp.transform.parent = EnemyParent.transform;
            }
        }
    }
    void LoadObjects(string ObjectString)
    {
        char[] splitter = { '|' };
        string[] ObjectArray = ObjectString.Split(splitter, StringSplitOptions.RemoveEmptyEntries);

        Vector3 FinishPos = new Vector3();
        for (int i = 0; i < ObjectArray.Length; i++)
        {
            if (ObjectArray[i] != "00")
            {
                GameObject tmp = (GameObject)Instantiate(Resources.Load("Object Sections/" + ObjectArray[i]), new Vector3(SectionSize + (i * SectionSize), 0, 0), Quaternion.identity);
                tmp.transform.parent = ObjectParent.transform;
            }
            // The finish sits one section past the last token: with 25 tokens, i = 24 gives x = 10
            // + 25 * 10 = 260; with no tokens FinishPos stays at the origin.
            if (i == (ObjectArray.Length - 1))
            {
                FinishPos = new Vector3(SectionSize + ((i + 1) * SectionSize), 0, 0);
            }
        }
        GameObject.Instantiate(FinishObject, FinishPos, Quaternion.identity);
    }
}
