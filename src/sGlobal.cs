/*
 * Keeps one shared, lazily created set of level settings and a testing flag, which all callers
 * read and write through GetInstance.
 */
using UnityEngine;

public class sGlobal {

	static private sGlobal _instance;

	/// <summary>
	/// Protected, so code outside this class and its subclasses must use GetInstance rather than
	/// new.
	/// </summary>
	protected sGlobal () {
	}

	public string LEVEL_Enemies { get; set; }
	public string LEVEL_Objects { get; set; }
	public bool TESTING { get; set; }
	public Color LEVEL_GroundColor { get; set; }
	public Color LEVEL_SkyColor { get; set; }
	public string LEVEL_Name { get; set; }
	public int LEVEL_Index { get; set; }
	public int LEVEL_PageIndex { get; set; }
	public int LEVEL_MeanScore { get; set; }
	public int LEVEL_ScoreModifier { get; set; }

	static public sGlobal GetInstance () {
		// The first call creates the instance; later calls return that same object.
		if (_instance == null) {
			_instance = new sGlobal (); 
		}
		return _instance;
	}

}
