/*
 * Loads and saves level records (a name, an enemy string and an objects string) as XML. Init
 * caches the StandardLevels and CustomLevels text resources. Read parses one of them into a list
 * of LevelInfo, which GetStandardLevel searches by name and SaveStandardLevel edits before Write
 * rewrites the XML file under the project's Resources folder. Init must run before any lookup,
 * because Read parses the cached TextAsset text, not the file on disk. Separate helpers turn a
 * single LevelInfo to and from an XML string with XmlSerializer.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;
using System.IO;
using System.Text;
using System.Xml.Serialization;

public class FileHelper
{
    public FileHelper()
    {
    }
    
    #region Load&Save Functions
    TextAsset StandardLevels;
    TextAsset CustomLevels;
    
    public void Init()
    {
        // Resources.Load searches the Resources folders without the extension, and the "as" cast
        // leaves the field null if no text asset of that name exists.
        StandardLevels = Resources.Load("StandardLevels") as TextAsset;
        CustomLevels = Resources.Load("CustomLevels") as TextAsset;
    }
    /// <summary>
    /// Scans the standard levels for an exact, case-sensitive name match; if none matches, it
    /// returns a new empty LevelInfo instead of null.
    /// </summary>
    public LevelInfo GetStandardLevel(string LevelNumber)
    {
        List<LevelInfo> data = Read(true);
        LevelInfo Current = new LevelInfo();

        foreach (LevelInfo L in data)
        {
            if (L.LevelName.Equals(LevelNumber))
            {
                Current = L;
                break;
            }
        }
        return Current;
    }
    /// <summary>
    /// Replaces the standard level of the same name, or adds it, and writes the list back to the
    /// StandardLevels resource.
    /// </summary>
    public void SaveStandardLevel(LevelInfo levelinfo)
    {
        List<LevelInfo> data = Read(true);
        // FindIndex gives -1 when no name matches, so the level name works as the key: a match is
        // overwritten in place, otherwise the level is appended.
        int index = data.FindIndex(L => L.LevelName.Equals(levelinfo.LevelName));
        if (index >= 0)
            data[index] = levelinfo;
        else
            data.Add(levelinfo);
        string filename = Application.dataPath + "/Resources/StandardLevels.xml";
        Write(data, filename);
        // Replaces the cached asset with the file just written, so later reads in the same run see
        // the change instead of the text loaded by Init.
        StandardLevels = new TextAsset(File.ReadAllText(filename));
    }
    #endregion
    #region Standard Functions
    /// <summary>
    /// Writes the form that Read parses: a "Levels" element holding one "Level" element per level.
    /// </summary>
    private void Write(List<LevelInfo> data, string filename)
    {
        // The writer creates or overwrites the file, and indented formatting puts each Level
        // element on its own line.
        XmlTextWriter Save = new XmlTextWriter(filename, Encoding.UTF8);
        Save.Formatting = Formatting.Indented;
        Save.WriteStartElement("Levels");
        foreach (LevelInfo L in data)
        {
            Save.WriteStartElement("Level");
            Save.WriteAttributeString("LevelName", L.LevelName);
            // The attribute is named "EnemyString" while the property is EnemiesString; Read looks
            // up the same attribute name, so both must change together.
            Save.WriteAttributeString("EnemyString", L.EnemiesString);
            Save.WriteAttributeString("ObjectsString", L.ObjectsString);
            Save.WriteEndElement();
        }
        Save.WriteEndElement();
        Save.Close();
    }
    private List<LevelInfo> Read(bool standard)
    {
        XmlTextReader Load;

        if (standard)
            Load = new XmlTextReader(new StringReader(StandardLevels.text));
        else
            Load = new XmlTextReader(new StringReader(CustomLevels.text));
        LevelInfo Current = new LevelInfo();
        List<LevelInfo> read = new List<LevelInfo>();

        // Every element named "Level" at any depth produces a list entry, and GetAttribute gives
        // null for any attribute that element lacks.
        while(Load.Read())
        {
            if (Load.NodeType == XmlNodeType.Element)
            {
                if (Load.Name == "Level")
                {
                    Current.LevelName = Load.GetAttribute("LevelName");
                    Current.EnemiesString = Load.GetAttribute("EnemyString");
                    Current.ObjectsString = Load.GetAttribute("ObjectsString");
                    read.Add(Current);
                }
            }
        }
        Load.Close();

        return read;
    }
    #endregion
    #region Serialization Information
	private string UTF8ByteArrayToString(byte[] characters) {
		UTF8Encoding encoding = new UTF8Encoding();
		string constructedString = encoding.GetString(characters);
		return (constructedString);
	}
	
	private byte[] StringToUTF8ByteArray(string pXmlString) {
		UTF8Encoding encoding = new UTF8Encoding();
		byte[] byteArray = encoding.GetBytes(pXmlString);
		return byteArray;
	}
    
	private string SerializeObject(object pObject) {
		string XmlizedString = null;
		MemoryStream memoryStream = new MemoryStream();
		XmlSerializer xs = new XmlSerializer(typeof(LevelInfo));
		XmlTextWriter xmlTextWriter = new XmlTextWriter(memoryStream, Encoding.UTF8);
		xs.Serialize(xmlTextWriter, pObject);
		// BaseStream is the memory stream passed to the writer, so ToArray returns all the bytes
		// the serializer wrote.
		memoryStream = (MemoryStream)xmlTextWriter.BaseStream;
		XmlizedString = UTF8ByteArrayToString(memoryStream.ToArray());
		return XmlizedString;
	}
    
	private object DeserializeObject(string pXmlizedString) {
		XmlSerializer xs = new XmlSerializer(typeof(LevelInfo));
		MemoryStream memoryStream = new MemoryStream(StringToUTF8ByteArray(pXmlizedString));
		// Returns a plain object, so the caller must cast it to LevelInfo.
		return xs.Deserialize(memoryStream);
	}
	#endregion
}
