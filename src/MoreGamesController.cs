using GameEvents;
using UnityEngine;
using Game.Tutorial;

public class MoreGamesController : MonoBehaviour {
	void Start () {
		// The handler body is empty, so a press runs no action here.
		this.GetComponent<UIButton>().SetValueChangedDelegate((EZValueChangedDelegate) (btn => {}));
	}
}
