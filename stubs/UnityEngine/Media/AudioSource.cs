// Part of the stand-in for the Unity engine: AudioSource keeps its settings, whether it plays and
// the clip it last played (by Play or PlayOneShot); there is no sound output.
namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute;
		public bool loop;
		public bool ignoreListenerVolume;
		public bool ignoreListenerPause;
		float m_Volume = 1f;

		public float volume
		{
			get { return m_Volume; }
			set { m_Volume = Mathf.Clamp01(value); }
		}

		public bool isPlaying { get; private set; }

		/// <summary>The clip last played, by Play or PlayOneShot (for the host).</summary>
		public AudioClip lastPlayed { get; private set; }

		public void Play() { isPlaying = true; lastPlayed = clip; }
		public void Pause() { isPlaying = false; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { lastPlayed = clip; }
	}
}
