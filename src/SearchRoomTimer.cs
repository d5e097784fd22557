/*
 * A pause flag that DisableTimer sets and EnableTimer clears.
 */
using UnityEngine;

public class SearchRoomTimer : MonoBehaviour
{
	public bool paused;

	public void DisableTimer()
	{
		paused = true;
	}

	public void EnableTimer()
	{
		paused = false;
	}
}
