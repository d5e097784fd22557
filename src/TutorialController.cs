/*
 * Holds a static tutorial flag, false until set, and this instance's current tutorial stage.
 */
using UnityEngine;

public class TutorialController : MonoBehaviour
{
	public static bool tutorialEnabled;
	public TutorialStages stage;

	public static bool TutorialEnabled()
	{
		return tutorialEnabled;
	}

	public void SetStage(TutorialStages pStage)
	{
		stage = pStage;
	}
}
