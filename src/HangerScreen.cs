/*
 * Drives the hangar scene, where the player browses ships, buys locked ones with cores and returns
 * to the Main scene. Start loads saved data through PPAccess, then builds the stats table with
 * GenerateStats, then shows the ship stored in slot 1 with PickShip. PickShip reads that table, so
 * this order is required. UnlockIndex holds the ship on display and is shared by PickShip, Buy and
 * OK. On leaving, OK writes the shown ship into slots 1 to 3, but only if that ship is unlocked.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class HangerScreen : MonoBehaviour 
{
	public Image shipLocation;
	public Text Stats;
	
	public Text CoresText;
	public Text CostText;
	
	public GameObject BuyButton; 
	public UnityEngine.UI.Button[] SelectButtons;
	
	public Slider WeightBar;
	public Slider SpeedBar;
	public Slider CapacityBar;
	public Slider RegenBar;
	
	public Sprite[] Ships;
	
	/// <summary>
	/// Per-ship data, indexed the same way as Ships and SelectButtons. GenerateStats fills it, and
	/// it is read for costs and bar values.
	/// </summary>
	private ShipStats[] TheShipStats;
	
	public GameObject Popup;
    public GameObject Popup2;
    
    /// <summary>
    /// Index of the ship on display. PickShip sets it, Buy unlocks that ship and OK saves it.
    /// </summary>
    private int UnlockIndex;
	/// <summary>
	/// Local copy of the saved core count, seeded in Start. Buy keeps it in step so the label
	/// updates without reloading.
	/// </summary>
	public int Cores;

	// Use this for initialization
	void Start () 
	{
		// Load must run first so that the stored ship and core count read below are current.
		PPAccess.GetInstance().Load();
		
		// Must run before PickShip, which reads TheShipStats for the cost and the bars.
		GenerateStats();
		ShipCombo Current= PPAccess.GetInstance().GetShip(1);
		PickShip(Current.ShipType);
		
		Cores = PPAccess.GetInstance().GetCores();
		
		CoresText.text = Cores.ToString();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Input.GetKeyDown(KeyCode.Escape))
	    {
			OK();
		}
	}
	
	public void OK()
	{
		// Only an unlocked ship is saved. Otherwise the scene changes and the previously stored
		// ship stays.
		if(PPAccess.GetInstance().GetUnlockedShip(UnlockIndex))
		{

		ShipCombo tmp = new ShipCombo();
		// Ship and weapon share one index, so each ship brings the weapon with the same number.
		// The same combo goes into slots 1 to 3, and Store persists it before the scene loads.
		tmp.ShipType = UnlockIndex;
		tmp.WeaponType = UnlockIndex;
		
		PPAccess.GetInstance().SetShip(tmp, 1);
		PPAccess.GetInstance().SetShip(tmp, 2);
		PPAccess.GetInstance().SetShip(tmp, 3);
		
		PPAccess.GetInstance().Store();
		SceneManager.LoadScene("Main");
		}else
		{
			SceneManager.LoadScene("Main");
		}
	}
	
	public void ResetBuyButtons()
	{
		// Every object with this tag must carry a HangerShipButton, or GetComponent returns null.
		GameObject[] objs = GameObject.FindGameObjectsWithTag("HangarShipButton");
		foreach(GameObject obj in objs) 
		{
			obj.GetComponent<HangerShipButton>().UpdateStatus();
		}
	}
	
	public void PickShip(int index)
	{
		// index must be valid for Ships, SelectButtons and TheShipStats alike.
		UnlockIndex = index;
		shipLocation.sprite = Ships[index];
		shipLocation.SetNativeSize();
		
		SelectButtons[index].Select();
		
		// A locked ship shows the buy button and its price, e.g. index 2 shows "Cost - 50". An
		// unlocked ship hides both.
		if(!PPAccess.GetInstance().GetUnlockedShip(UnlockIndex))
		{
			BuyButton.SetActive(true);
			CostText.text = "Cost - " + TheShipStats[index].Cost;
		}else
		{
			BuyButton.SetActive(false);
			CostText.text = string.Empty;
		}
		
		ChangeStats(index);
	}

	public void Buy()
	{
		// E.g. with 40 cores the Jet at 30 is bought and 10 remain, both in the saved total and in
		// the local copy. With 20 cores Popup2 opens and nothing changes.
		if(Cores >= TheShipStats[UnlockIndex].Cost)
		{
			PPAccess.GetInstance().SubtractCores(TheShipStats[UnlockIndex].Cost);
			PPAccess.GetInstance().SetShipUnlock(UnlockIndex);
			Cores -= TheShipStats[UnlockIndex].Cost;
			
			CoresText.text = Cores.ToString();
			
			BuyButton.SetActive(false);
			CostText.text = string.Empty;
		}else
		{
			Popup2.SetActive(true);
		}
	}
	
	public void Cancel()
	{
		Popup.SetActive(false);
		Popup2.SetActive(false);
	}
	
	public string ChangeStats(int index)
	{
		string text = string.Empty;
		
		// Each stat is divided by a fixed maximum so a bar shows its share, e.g. Warship energy 70
		// / 100 = 0.7 and Delivery weight 1.2 / 2 = 0.6. An index out of range leaves the bars as
		// they were.
		float maxW = 2F;
		float maxS = 10F;
		float maxFE = 100F;
		float maxE = 3F;
		
		if(index >= 0 && index < TheShipStats.Length)
		{
			float weight = TheShipStats[index].Weight / maxW;
			float speed = TheShipStats[index].Speed / maxS;
			float energy = TheShipStats[index].EnergyCapacity / maxFE;
			float regen = TheShipStats[index].EnergyRegen / maxE;
			
			WeightBar.value = weight;
			SpeedBar.value = speed;
			CapacityBar.value = energy;
			RegenBar.value = regen;
		}
		
		return text;
	}
	
	public void GenerateStats()
	{
		// Sized from Ships, but entries 0 to 7 are written, so Ships needs at least eight sprites.
		// The entry order must match the sprites and the select buttons.
		TheShipStats = new ShipStats[Ships.Length];
		
		//Basic
		TheShipStats[0].Name = "Basic";
		TheShipStats[0].Weight = 0.75F;
		TheShipStats[0].Speed = 7F;
		TheShipStats[0].EnergyCapacity = 50F;
		TheShipStats[0].EnergyRegen = 2F;
		TheShipStats[0].EquippedWeapon = "Basic Blaster";
		
		TheShipStats[0].Cost = 0;
		
		//Speed
		TheShipStats[1].Name = "Jet";
		TheShipStats[1].Weight = 0.5F;
		TheShipStats[1].Speed = 9F;
		TheShipStats[1].EnergyCapacity = 30F;
		TheShipStats[1].EnergyRegen = 1F;
		TheShipStats[1].EquippedWeapon = "Rapid Blaster";
		
		TheShipStats[1].Cost = 30;
		
		//Weight
		TheShipStats[2].Name = "Warship";
		TheShipStats[2].Weight = 1F;
		TheShipStats[2].Speed = 5F;
		TheShipStats[2].EnergyCapacity = 70F;
		TheShipStats[2].EnergyRegen = 2.5F;
		TheShipStats[2].EquippedWeapon = "Big Blaster";
		
		TheShipStats[2].Cost = 50;
		
		//Bubble 
		TheShipStats[3].Name = "Bubble";
		TheShipStats[3].Weight = 0.75F;
		TheShipStats[3].Speed = 6F;
		TheShipStats[3].EnergyCapacity = 55F;
		TheShipStats[3].EnergyRegen = 2F;
		TheShipStats[3].EquippedWeapon = "Bubble Blaster";
		
		TheShipStats[3].Cost = 100;
		
		//Spike
		TheShipStats[4].Name = "Spiker";
		TheShipStats[4].Weight = 0.7F;
		TheShipStats[4].Speed = 7F;
		TheShipStats[4].EnergyCapacity = 70F;
		TheShipStats[4].EnergyRegen = 2.5F;
		TheShipStats[4].EquippedWeapon = "Spike Blaster";
		
		TheShipStats[4].Cost = 150;
		
		//Shots
		TheShipStats[5].Name = "Hot wheels";
		TheShipStats[5].Weight = 0.8F;
		TheShipStats[5].Speed = 9F;
		TheShipStats[5].EnergyCapacity = 40F;
		TheShipStats[5].EnergyRegen = 1.5F;
		TheShipStats[5].EquippedWeapon = "Shot Blaster";
		
		TheShipStats[5].Cost = 300;
		
		//Slow Recharge
		TheShipStats[6].Name = "Vortex";
		TheShipStats[6].Weight = 1F;
		TheShipStats[6].Speed = 10F;
		TheShipStats[6].EnergyCapacity = 60F;
		TheShipStats[6].EnergyRegen = 1F;
		TheShipStats[6].EquippedWeapon = "Shuriken";
		
		TheShipStats[6].Cost = 400;
		
		//Delivery
		TheShipStats[7].Name = "Delivery";
		TheShipStats[7].Weight = 1.2F;
		TheShipStats[7].Speed = 4F;
		TheShipStats[7].EnergyCapacity = 100F;
		TheShipStats[7].EnergyRegen = 2.5F;
		TheShipStats[7].EquippedWeapon = "Package";
		
		TheShipStats[7].Cost = 500;
	}
}
