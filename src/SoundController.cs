/*
 * Plays the buy sound; Awake makes the most recently woken instance the static Instance.
 */
using UnityEngine;

public class SoundController : MonoBehaviour
{
	public static SoundController Instance;
	public AudioSource buySound;

	void Awake()
	{
		Instance = this;
	}

	public void BuyItem()
	{
		buySound.Play();
	}
}
