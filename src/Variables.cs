/*
 * Holds static settings shared across scripts: tag names matched against GameObject tags, music
 * and effect volume levels, and the native screen size of 1024 by 576.
 */
using UnityEngine;

//make sure you have unity ads enabled
using UnityEngine.Advertisements; 

public class Variables 
{
	/// <summary>
	/// Defaults to false until other code assigns it.
	/// </summary>
	public static bool RecordingSupported;


	public static string TAG_GameController = "GameController";
	public static string TAG_Player = "Player";
	public static string TAG_PlayerSpawn = "PlayerSpawn";
	public static string TAG_Enemy = "Enemy";
	public static string TAG_EnemySpawn = "EnemySpawn";
	public static string TAG_Obstacle = "Obstacle";
	public static string TAG_ObstacleSpawn = "ObstacleSpawn";
	public static string TAG_Laser = "Laser";
	public static string TAG_GroundOrSky = "GroundOrSky";
	//sound mixer levels
	public static float SOUND_Music = .5f;
	public static float SOUND_Effects = .20f;

	//Native screen size
	public static float native_height = 576f;
	public static float native_width = 1024f;
}
