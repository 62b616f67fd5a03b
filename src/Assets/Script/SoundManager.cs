/*
 * Awake stores Instance and the AudioSource on the same object. Each public method plays its one
 * clip through that source with PlayOneShot, so sounds overlap instead of cutting each other off.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

	public static SoundManager Instance;

	public AudioClip clickClip;
	public AudioClip cureClip;
	public AudioClip errorClip;
	public AudioClip evolutionClip;
	public AudioClip specialEvolutionClip;
	public AudioClip achievementClip;

	AudioSource audioSource;

	void Awake()
	{
		Instance = this;
		audioSource = GetComponent<AudioSource>();
	}

	public void ClickSound()
	{
		audioSource.PlayOneShot(clickClip);
	}

	public void CureSound()
	{
		audioSource.PlayOneShot(cureClip);
	}

	public void ErrorSound()
	{
		audioSource.PlayOneShot(errorClip);
	}

	public void EvolutionSound()
	{
		audioSource.PlayOneShot(evolutionClip);
	}

	public void SpecialEvolutionSound()
	{
		audioSource.PlayOneShot(specialEvolutionClip);
	}

	public void AchievementSound()
	{
		audioSource.PlayOneShot(achievementClip);
	}
}
