/*
 * Drives one level button on a map screen. Init stores the level index and medal, Start finds the
 * manager tagged UIMap and shows the index one-based, and LoadLevel hands the index back to that
 * manager.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Xml.Serialization;

public class UIMapButton : MonoBehaviour {

	public Sprite[] MedalObjects;
	
	public Image Medal;
	public Text ButtonText;
	public int LevelIndex;

	UIMap Manager;
	
	// Use this for initialization
	public void Start () 
	{
		Manager = GameObject.FindGameObjectWithTag("UIMap").GetComponent<UIMap>();
		
		ButtonText.text = (LevelIndex + 1).ToString();
	}
	
	public void Init(int levelIndex, int medalIndex)
	{
		LevelIndex = levelIndex;
		
		SetMedal(medalIndex);
	}

	public void SetMedal(int MedalIndex)
	{
		// -1 hides the medal entirely.
		if(MedalIndex == -1)
		{
			Medal.gameObject.SetActive(false);
		}
		else
		{
			Medal.gameObject.SetActive(true);
			Medal.sprite = MedalObjects[MedalIndex];
		}
	}

	public void LoadLevel()
	{
		Manager.LoadLevel(LevelIndex);
	}
}
