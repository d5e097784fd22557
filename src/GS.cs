/*
 * Scene singleton owning the static Player. Awake creates the Player only when none exists, so
 * later GS instances share it. SendStatisticTuturial posts the step as a statistic_tutorial form
 * to the utils URL.
 */
using System.Collections;
using UnityEngine;

public class GS : Singleton<GS>
{
	public static Player Player;

	void Awake()
	{
		if (Player == null)
		{
			Player = new Player();
		}
	}

	public bool GetActionBank
	{
		// An unset key reads as 0, so this is true until a nonzero value is stored.
		get { return PlayerPrefs.GetInt("PLAYER_ACTION_BANK") == 0; }
	}

	public void SendStatisticTuturial(string step)
	{
		StartCoroutine(cor_sendStatistic(step));
	}

	IEnumerator cor_sendStatistic(string step)
	{
		WWWForm form = new WWWForm();
		form.AddField("action", "statistic_tutorial");
		form.AddField("step", step);
		yield return new WWW(UrlPath.get_mc_utils_path(), form);
	}
}
