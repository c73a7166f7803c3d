/*
 * Keeps the list of saved levels and stores it as XML in StandardLevels.xml under
 * Application.persistentDataPath. Init loads the file once when the list is null and otherwise
 * falls back to an empty list. AddLevel, GetLevel and the private lookups match levels by exact
 * LevelName, and Save serializes the whole object, overwriting the file.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;

/// <summary>
/// The root and the array are both named Levels, so the file nests Level elements inside two Levels
/// elements.
/// </summary>
[XmlRoot("Levels")]
public class LevelHelper
{
    // Listing
    [XmlArray("Levels"), XmlArrayItem("Level")]
    public List<LevelInfo> Levels;

    /// <summary>
    /// Initialzes Levels Array for saving
    /// </summary>
    public string Init()
    {
        string Notif = string.Empty;
        // If there's no List
        if (Levels == null)
        {
            //  attempt to load it
            Load();

            //if still no List
            if (Levels == null)
            {
                //generate one...
                Notif = "Levels not loaded";
                Levels = new List<LevelInfo>();
            }
        }
        return Notif;
    }

    /// <summary>
    /// Replaces a same-named level in place or appends a new one and returns a notice; with a null
    /// list it adds nothing and returns an empty string.
    /// </summary>
    public string AddLevel(LevelInfo data)
    {
        string Notif = string.Empty;
        if (Levels != null)
        {
            if (CheckForLevel(data.LevelName))
            {
                Notif = "Level found, updating Level ...";

                UpdateLevel(data);
            }
            else
            {
                Notif = "Level Added";

                Levels.Add(data);
            }
        }
        return Notif;
    }
    /// <summary>
    /// The loop does not stop at a match, so with duplicate names the last one wins; with no match
    /// a new LevelInfo is returned.
    /// </summary>
    public LevelInfo GetLevel(string LevelName)
    {
        LevelInfo Info = new LevelInfo();
        if (Levels != null)
        {
            for (int i = 0; i < Levels.Count; i++)
            {
                if (Levels[i].LevelName.Equals(LevelName))
                {
                    Info = Levels[i];
                }
            }
        }
        return Info;
    }
    void UpdateLevel(LevelInfo data)
    {
        if (Levels != null)
        {
            for (int i = 0; i < Levels.Count; i++)
            {
                if (Levels[i].LevelName.Equals(data.LevelName))
                {
                    Levels[i] = data;
                    break;
                }
            }
        }
    }
    bool CheckForLevel(string LevelName)
    {
        bool BFound = false;
        if (Levels != null)
        {
            for (int i = 0; i < Levels.Count; i++)
            {
                if (Levels[i].LevelName.Equals(LevelName))
                {
                    BFound = true;
                    break;
                }
            }
        }
        return BFound;
    }

    // Save
    public string Save()
    {
        string path = GetFileDataPath();
        XmlSerializer serializer = new XmlSerializer(typeof(LevelHelper));
        // FileMode.Create truncates any existing file, so each save rewrites every level.
        using (FileStream stream = new FileStream(path, FileMode.Create))
        {
            serializer.Serialize(stream, this);
        }
        return path;
    }

    // Loading
    public void Load()
    {
        string path = GetFileDataPath();
        XmlSerializer serializer = new XmlSerializer(typeof(LevelHelper));
        // Reads only when the path exists; otherwise Levels stays as it was, and Init then creates
        // an empty list.
        if (System.IO.Directory.Exists(path) || System.IO.File.Exists(path))
        {
            using (FileStream stream = new FileStream(path, FileMode.Open))
            {
                LevelHelper container = serializer.Deserialize(stream) as LevelHelper;
                Levels = container.Levels;
            }
        }
    }
    public string GetFileDataPath()
    {
        string path = string.Empty;
        string FileName = "/StandardLevels.xml";
        path = Application.persistentDataPath + FileName;
        return path;
    }
}
/// <summary>
/// Plain public fields for one level: its name, the two section strings, ground and sky colours,
/// and two score values.
/// </summary>
public class LevelStore
{
    public string LevelName;
    public string ObjectsString;
    public string EnemyString;
    public Color GroundColor;
    public Color SkyColor;
    public int MediumScore;
    public int ScoreVariance;
}
