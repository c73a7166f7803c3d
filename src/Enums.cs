/*
 * Declares shared game enums plus small plain data structs. The structs are value types, so
 * assigning one copies every field.
 */
using UnityEngine;

#region enums
public enum AssignTo
{
	Trail_Renderer,
	Particle_Emmiter,
	Mesh_Renderer,
	Particle_System	
}

public enum EnemyType
{
	BasicFloater,
	LargeFloater,
	Turret,
	LargeTurret,
	Ship,
	Exploder,
	/// <summary>
	/// Num sits last, so its integer value, 6, equals the number of real enemy types before it.
	/// </summary>
	Num
}

public enum ObstacleType
{
	Barrier,
	Block,
	Circle,
	Trianlge,
	LargeBarrier,
	LargeBlock,
	LargeCircle,
	LargeTriangle
}

public enum WeaponTarget
{
	Player,
	Enemy
}

public enum eColor
{
	Red,
	Green,
	Blue,
	Pink,
	Yellow,
	Purple,
	Orange,
	Brown,
	Grey,
	Slate,

	/// <summary>
	/// Count is last, so its value, 10, is the number of colors listed above it; it is not a color
	/// itself.
	/// </summary>
	Count
}

#endregion

#region struct
public struct LevelInfo
{
	public string LevelName;
	public string EnemiesString;
	public string ObjectsString;
}

public struct Line
{
	public Vector3 Start;
	public Vector3 End;
}

public struct ShipCombo
{
	public int ShipType;
	public int WeaponType;
	public Color ShipColor;
}

struct ShipStats
{
	public string Name;
	
	public float Weight;	//heavier weapons weigh down the ship, makes it slower
	public float Speed;
	public float EnergyCapacity;
	public float EnergyRegen;
	public string EquippedWeapon;
	public int Cost;
}
#endregion
