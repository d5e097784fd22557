/*
 * Opens the address from UrlPath.get_more_games_path whenever the attached UIButton's value
 * changes.
 */
using UnityEngine;

public class MoreGamesController : MonoBehaviour {
	void Start () {
		// Needs a UIButton on this GameObject, otherwise this line throws.
		this.GetComponent<UIButton>().SetValueChangedDelegate(btn => Application.OpenURL(UrlPath.get_more_games_path()));
	}
}
