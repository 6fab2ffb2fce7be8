// Stand-in for the Unity engine (UnityEngine): audio clips and sources (no sound device: state only).
namespace UnityEngine
{
	public class AudioClip : Object
	{
		internal float length;
	}

	// Plays nothing: it keeps its settings and counts as playing for the clip's length.
	public class AudioSource : Behaviour
	{
		bool m_playing;
		float m_start;
		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public float pitch { get; set; } = 1f;
		public bool mute { get; set; }
		public void Play() { m_playing = true; m_start = Time.time; }
		public void Stop() { m_playing = false; }
		public bool isPlaying => m_playing && clip != null && Time.time - m_start < clip.length / Mathf.Max(Mathf.Abs(pitch), 0.01f);
	}

	// The scene's listener: no sound device, so it only holds its enabled state.
	public class AudioListener : Behaviour { }
}
