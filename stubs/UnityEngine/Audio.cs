// Stand-in for Unity's AudioSource, AudioClip and AudioListener: silent clips and play time kept in real time.
namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length { get; private set; }

		// A silent clip of lengthSamples / frequency seconds.
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool _3D, bool stream)
		{
			AudioClip clip = new AudioClip();
			clip.name = name;
			clip.length = frequency > 0 ? lengthSamples / (float)frequency : 0f;
			return clip;
		}
	}

	public static class AudioListener
	{
		public static bool pause;
		public static float volume = 1f;

		internal static void Reset()
		{
			pause = false;
			volume = 1f;
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		public bool loop;
		public bool ignoreListenerPause;
		public bool playOnAwake;
		public float time;
		bool playing, playedOnAwake;

		// Playing until Stop or until the clip's length of real time has passed (looping clips go on).
		public bool isPlaying
		{
			get { return playing; }
		}

		public void Play()
		{
			time = 0f;
			playing = clip != null;
		}

		public void Stop()
		{
			time = 0f;
			playing = false;
		}

		internal override void Tick(float deltaTime, float realDeltaTime)
		{
			if (playOnAwake && !playedOnAwake)
			{
				playedOnAwake = true;
				Play();
			}
			if (!playing || (AudioListener.pause && !ignoreListenerPause))
			{
				return;
			}
			time += realDeltaTime;
			if (time >= clip.length)
			{
				if (loop && clip.length > 0f)
				{
					time %= clip.length;
				}
				else
				{
					Stop();
				}
			}
		}

		internal override void CopyFrom(Component source)
		{
			base.CopyFrom(source);
			AudioSource a = (AudioSource)source;
			clip = a.clip;
			volume = a.volume;
			pitch = a.pitch;
			loop = a.loop;
			ignoreListenerPause = a.ignoreListenerPause;
			playOnAwake = a.playOnAwake;
		}
	}
}
