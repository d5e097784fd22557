/// <summary>
/// The tutorial stages; NONE is the stage a new TutorialController starts with.
/// </summary>
public enum TutorialStages
{
	NONE,
	SHOW_TUTORIAL13_WINDOW
}
