using UnityEngine;

// The "sound" object's audio sources and the game's background clips.
public class SoundsHandler : MonoBehaviour
{
	public AudioSource[] audios;
	public AudioClip[] bgsoundssound;
}
