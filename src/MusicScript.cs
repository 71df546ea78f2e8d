using UnityEngine;

public class MusicScript : MonoBehaviour {

	//Music
	private AudioSource music;
	public AudioClip musicFile;
	//Whether music is playing at start or not (used so mute works)
	public bool startWithMusic;
	
	// Use this for initialization
	void Start () {
		// Needs an AudioSource on the same object.
		music = GetComponent<AudioSource>();
		if (startWithMusic) {
			music.Play();
		}
		music.mute = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.M)) {
			// startWithMusic doubles as a has-started flag: the first M press starts playback, and
			// later presses toggle mute.
			if (!startWithMusic) {
				music.Play();
				startWithMusic = true;
			} else {
				music.mute = !music.mute;
			}
		}
	}
}
