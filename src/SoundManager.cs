using FMODUnity;
using UnityEngine;

/// <summary>
/// Plays the music and clip sound effects (an effect given by path goes to FMOD). It makes its
/// own GameObject when first asked and lives across scene loads, so music already playing carries
/// on.
/// </summary>
public class SoundManager : MonoBehaviour
{
	private static SoundManager _instance;

	public AudioSource MusicSource;
	private AudioSource _effectSource;

	public static SoundManager Instance
	{
		get
		{
			if (_instance == null)
			{
				GameObject go = new GameObject();
				go.name = typeof(SoundManager).Name;
				_instance = go.AddComponent<SoundManager>();
			}
			return _instance;
		}
	}

	void Awake()
	{
		MusicSource = gameObject.AddComponent<AudioSource>();
		_effectSource = gameObject.AddComponent<AudioSource>();
		DontDestroyOnLoad(gameObject);
		Sync();
	}

	public void PlayEffect(string fmodPath)
	{
		RuntimeManager.PlayOneShot(fmodPath);
	}

	public void PlayEffect(AudioClip clip)
	{
		_effectSource.clip = clip;
		_effectSource.Play();
	}

	/// <summary>
	/// Applies the saved music and sound settings to the FMOD buses and the audio sources.
	/// </summary>
	public void Sync()
	{
		FmodUtil.EnableMusic(Singleton<PersistentData>.Instance.IsMusicEnabled);
		FmodUtil.EnableSound(Singleton<PersistentData>.Instance.IsSoundEnabled);
		MusicSource.volume = Singleton<PersistentData>.Instance.IsMusicEnabled ? 1 : 0;
		_effectSource.volume = Singleton<PersistentData>.Instance.IsSoundEnabled ? 1 : 0;
	}

	/// <summary>
	/// Stops the clip effect still playing, so a dodged or blocked hit does not sound.
	/// </summary>
	public void CancelInProgressCardSounds()
	{
		_effectSource.Stop();
	}
}
