/*
 * Loads an AudioClip from Resources by path and plays it through this object's AudioSource,
 * reusing an existing component or adding one if none is attached. setSound assigns the clip and
 * sets linear rolloff from 1 to 50 units. Objects tagged "bgMusic" start looping at once; any
 * other object only gets the clip assigned and waits for playTheSound.
 */
using UnityEngine;

public class PlayerSound : MonoBehaviour {
    private AudioSource source;
	// Use this for initialization
	void Start () {
	
	}

    public void setSound(string url)
    {
        AudioClip contentA = (AudioClip)Resources.Load(url, typeof(AudioClip));
        this.PlayAudioClip(contentA);
    }

    private void PlayAudioClip(AudioClip clip)
    {
        if (clip == null)
        {
            return;
        }
        if (source == null)
        {
            source = (AudioSource)this.GetComponent("AudioSource");
        }
        if (source == null)
        {
            source = this.gameObject.AddComponent<AudioSource>();
        }
        // Reassigning the clip already held returns early, so a looping background track is not
        // restarted and its settings are not reapplied.
        if (source.clip == clip)
        {
            return;
        }
        source.clip = clip;
        source.minDistance = 1;
        source.maxDistance = 50;
        source.rolloffMode = AudioRolloffMode.Linear;
        source.transform.position = this.transform.position;
        // Play is called before loop is set, but loop takes effect on the clip already playing.
        if (this.gameObject.tag == "bgMusic")
        {
            source.Play();
            source.loop = true;
        }
    }
    /// <summary>
    /// Replays whatever clip the source last received; it does nothing when the object has no
    /// AudioSource.
    /// </summary>
    public void playTheSound()
    {
        if (source == null)
        {
            source = (AudioSource)this.GetComponent("AudioSource");
        }
        if (source != null)
        {
            
            source.Play();
        }
    }

    public void stopMusic()
    {
        source.Stop();
    }

	// Update is called once per frame
	void Update () {
	
	}
}
