using UnityEngine;

/// <summary>
/// The game's sounds, played by name.
/// </summary>
public class AudioGame : MonoBehaviour {
	public AudioClip[] clips;
	public AudioSource source;

	/// <summary>
	/// Plays the scene's clip of that name; a name it does not hold plays nothing.
	/// </summary>
	public static void PlayClip(string nameClip)
	{
		AudioGame audio = FindObjectOfType(typeof(AudioGame)) as AudioGame;
		foreach(AudioClip clip in audio.clips)
			if(clip.name == nameClip)
				audio.source.PlayOneShot(clip);
	}
}
