using UnityEngine;

public class AudioManager : MonoBehaviour
{

	public AudioClip moveLoop, crash, resetButton, checkPoint, land, Ice, Buy, Button, Win_Result, Wrong_side, slowDown, secondMoveLoop;
	AudioClip currentClip;



	void Awake()
	{
		// Child 1 holds the movement loop source; it starts muted so the loop is silent until the
		// player moves.
		this.gameObject.transform.GetChild(1).gameObject.GetComponent<AudioSource>().volume = 0;
		currentClip = moveLoop;
	}

	// Update is called once per frame
	void Update()
	{
		// Runs every frame, so PlayerPrefs switches take effect at once. With Sound off this also
		// mutes child 1; otherwise playMoveLoop and StopMoveLoop set it.
		if (PlayerPrefs.GetInt ("Sound") == 0)
		{
			this.gameObject.transform.GetChild(1).gameObject.GetComponent<AudioSource>().volume = 0;
		}

		if (PlayerPrefs.GetInt ("Sound") == 0)
		{
			this.gameObject.GetComponent<AudioSource>().volume = 0;
		}
		else
		{
			this.gameObject.GetComponent<AudioSource>().volume = 1;
		}

		// Child 0 is the music source, driven only by the Music switch.
		if (PlayerPrefs.GetInt ("Music") == 0)
		{
			this.gameObject.transform.GetChild(0).gameObject.GetComponent<AudioSource>().volume = 0;
		}
		else
		{
			this.gameObject.transform.GetChild(0).gameObject.GetComponent<AudioSource>().volume = 1;
		}
	}

	public void playMoveLoop(){
		this.gameObject.transform.GetChild(1).gameObject.GetComponent<AudioSource>().volume = PlayerPrefs.GetInt ("Sound");
	}


	public void StopMoveLoop(){
		this.gameObject.transform.GetChild(1).gameObject.GetComponent<AudioSource>().volume = 0;
	}

	/// <summary>
	/// One-shot effects go through this object's own source, which follows the Sound switch.
	/// </summary>
	public void Play(AudioClip clip){
		this.gameObject.GetComponent<AudioSource>().PlayOneShot (clip);

	}


}
