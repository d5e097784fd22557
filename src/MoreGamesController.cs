using UnityEngine;

public class MoreGamesController : MonoBehaviour {
	void Start () {
		this.GetComponent<UIButton>().SetValueChangedDelegate((EZValueChangedDelegate) (btn => Application.OpenURL(UrlPath.get_more_games_path())));
	}
}
