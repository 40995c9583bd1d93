/*
 * Plays one-shot sound effects picked by an enum value. Each AudioSO asset pairs one enum value
 * with one clip. The AudioController singleton searches its asset list for that value and plays
 * the clip on a temporary object that it destroys after the clip's length. Because it persists
 * across scene loads, callers such as GameController reach it through Instance.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "NewAudio", menuName = "Scriptable Objects/Audio")]
public class AudioSO : ScriptableObject
{
    public enum SpecificAudioType
    {
        TeamGuessedWrongSound,
        TeamGuessedRightSound,
    }

    [System.Serializable]
    public struct AudioPair
    {
        public SpecificAudioType what_to_play;
        public AudioClip sound_clip;
    }

    public AudioPair pair;
}

public class AudioController : MonoBehaviour
{
    /// <summary>
    /// Searched in order, so if two assets share an enum value, only the first one is ever played.
    /// </summary>
    [SerializeField] private List<AudioSO> list_of_clips = new List<AudioSO>();

    public static AudioController Instance { get; private set; }

    /// <summary>
    /// Keeps one instance: a second controller destroys its own GameObject and returns before
    /// replacing Instance.
    /// </summary>
    private void Awake()
    {
        if (Instance != null && Instance != this)
        {
            Destroy(gameObject);
            return;
        }

        Instance = this;

        DontDestroyOnLoad(gameObject);
    }

    /// <summary>
    /// Each call builds a separate GameObject with its own AudioSource, so overlapping calls play
    /// at the same time. The object is destroyed once the clip's length in seconds has passed.
    /// </summary>
    public void PlayGivenSound(AudioSO.SpecificAudioType what_to_play)
    {
        GameObject newGo = new("Audio Source");
        AudioSource source = newGo.AddComponent<AudioSource>();

        AudioClip clip = FindClipToPlayInTheList(what_to_play);
        source.clip = clip;
        source.volume = 0.8f;
        source.loop = false;

        Destroy(source.gameObject, clip.length);

        source.Play();
    }

    /// <summary>
    /// Linear scan that returns the first matching clip, or null when no asset carries the
    /// requested type.
    /// </summary>
    private AudioClip FindClipToPlayInTheList(AudioSO.SpecificAudioType what_to_play)
    {
        foreach (AudioSO sound in list_of_clips)
        {
            if(sound.pair.what_to_play == what_to_play)
            {
                return sound.pair.sound_clip;
            }
        }

        return null;
    }
}
