/*
 * Holds string ids for LocalizationManager.GetText; each value has to match an id in the localized
 * text resource, because GetText returns an empty string for an unknown id.
 */
using UnityEngine;


public class LString {
	
	public static string BUY = "Buy";
	public static string UPGRADE = "Upgrade";
	public static string LEVEL = "Level";
	public static string PLAY = "Play";
	public static string SETTINGS = "Settings";
	public static string PAUSE = "Pause";
	public static string DESC = "Desc";
	public static string YOURTIME = "YourTime";
	public static string BESTTIME = "BestTime";
	public static string RESET = "Reset";
	public static string ONBOARDING = "OnBoarding";
	public static string UPGRADEYOURSKILLS = "UpgradeYourSkills";
	public static string SPEED = "Speed";
	public static string CARVING = "Carving";
	public static string STABILITY = "Stability";
	public static string ABOUT = "About";
	public static string WRONGSIDE = "WrongSide";

}
