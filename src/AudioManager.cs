using UnityEngine;

public class AudioManager : MonoBehaviour 
{
  public AudioSource LevelAudio;
  static AudioManager _instance;

  public static AudioManager Instance
  {
    get
    {
      if (_instance == null)
        _instance = (AudioManager)FindObjectOfType(typeof(AudioManager));

      return _instance;
    }
  }

  public static void PLayAudioLevel ()
  {
    Instance.LevelAudio.Play ();
  }

   public static void StopAudioLevel ()
  {
    Instance.LevelAudio.Stop ();
  }
   
	public static AudioSource Play (AudioClip clip, Transform emitter)
	{
		return Play (clip, emitter, 1f, 1f);
	}
	
	public static AudioSource Play (AudioClip clip, Transform emitter, float volume)
	{
		return Play (clip, emitter, volume, 1f);
	}
	
	public static AudioSource Play (AudioClip clip, Transform emitter, float volume, float pitch)
	{
		GameObject go = new GameObject("Audio: " + clip.name);
		go.transform.position = emitter.position;
		go.transform.parent = emitter;
		AudioSource source = go.AddComponent<AudioSource>();
		source.clip = clip;
		source.volume = volume;
		source.pitch = pitch;
		source.Play ();
		Destroy(go, clip.length);
		return source;
	}
	
	/// <summary>
	/// Play the specified clip and point.
	/// </summary>
	/// <param name='clip'>
	/// Clip.
	/// </param>
	/// <param name='point'>
	/// Point.
	/// </param>
	public static AudioSource Play (AudioClip clip, Vector3 point)
	{
		return Play (clip, point, 1f, 1f);
	}
	/// <summary>
	/// Play the specified clip, point and volume.
	/// </summary>
	/// <param name='clip'>
	/// Clip.
	/// </param>
	/// <param name='point'>
	/// Point.
	/// </param>
	/// <param name='volume'>
	/// Volume.
	/// </param>
	public static AudioSource Play (AudioClip clip, Vector3 point, float volume)
	{
		return Play (clip, point, volume, 1f);
	}

	/// <summary>
	/// Play the specified clip, point, volume and pitch.
	/// </summary>
	/// <param name='clip'>
	/// Clip.
	/// </param>
	/// <param name='point'>
	/// Point.
	/// </param>
	/// <param name='volume'>
	/// Volume.
	/// </param>
	/// <param name='pitch'>
	/// Pitch.
	/// </param>
	public static AudioSource Play (AudioClip clip, Vector3 point, float volume, float pitch)
	{
		GameObject go = new GameObject("Audio: " + clip.name);
		go.transform.position = point;
		AudioSource source = go.AddComponent<AudioSource>();
		source.clip = clip;
		source.volume = volume;
		source.pitch = pitch;
		source.Play ();
		Destroy(go, clip.length);
		return source;
	}
	
}
