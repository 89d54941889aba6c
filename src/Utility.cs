/*
 * Holds four static identifier strings, readable from any script as Utility fields without an
 * instance.
 */
using UnityEngine;

public class Utility : MonoBehaviour {
	
	public static  string chartBoost_AppId = "CHARTBOOST_APP_ID";
	public static string chartBoost_SignatureId = "CHARTBOOST_APP_SIGNATURE";
	public static string leadBoard_Id = "LEADERBOARD_ID";
	public static string Admob_Id = "ADMOB_UNIT_ID";
}
