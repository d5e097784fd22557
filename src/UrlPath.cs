/*
 * Builds server URLs from the SERVER_URL pref, falling back to a local default when it is unset.
 * Each path appends a folder to that base, such as "mc_utils/".
 */
using UnityEngine;

public class UrlPath
{
	static string get_server_path()
	{
		return PlayerPrefs.GetString("SERVER_URL", "http://127.0.0.1:18080/");
	}

	public static string get_mc_utils_path()
	{
		return get_server_path() + "mc_utils/";
	}

	public static string get_more_games_path()
	{
		return get_server_path() + "more_games/";
	}
}
