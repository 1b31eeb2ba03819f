// Part of the stand-in for the game engine: audio and particles, inert. Values are kept; nothing sounds or emits.
namespace UnityEngine
{
	public sealed class AudioClip : Object
	{
		public float length { get; set; }
	}

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public bool mute { get; set; }
		public bool loop { get; set; }
		public bool playOnAwake { get; set; } = true;
		public float time { get; set; }
		/// <summary>
		/// Always false here, even after Play, which does nothing; in Unity it is true while a clip
		/// is playing.
		/// </summary>
		public bool isPlaying { get { return false; } }
		public void Play() { }
		public void Stop() { }
		public void Pause() { }
		public void PlayOneShot(AudioClip clip) { }
	}

	public sealed class ParticleSystem : Component
	{
		public bool isPlaying { get { return false; } }
		public bool loop { get; set; }
		public float playbackSpeed { get; set; } = 1f;
		public bool enableEmission { get; set; } = true;
		public float emissionRate { get; set; }
		public float duration { get; set; } = 1f;
		public void Play() { }
		public void Stop() { }
		public void Pause() { }
		public void Clear() { }
		public void Emit(int count) { }
	}

	public sealed class ParticleEmitter : Component
	{
		public bool emit { get; set; }
		public bool enabled { get; set; } = true;
		public void Emit(int count) { }
		public void ClearParticles() { }
	}
}
