using UnityEngine;
using UnityEngine.UI;

public class AudioControlMainMenu : MonoBehaviour {

	public GameObject muteBtn;
	public Sprite mute;
	public Sprite notMute;

	private Image icon;

	AudioSource audio;

	// Use this for initialization
	void Start () {
		
		icon = muteBtn.GetComponent<Image>();
		// Only exactly 0 counts as muted here, so a volume of 0.5 shows the not-mute icon.
		if(AudioListener.volume == 0){	//if the sound is 0 then set it to mute
			icon.sprite = mute;
		}else{
			icon.sprite = notMute;
		}

		audio = GetComponent<AudioSource>();

		// If the source is already playing, Play is skipped so the clip does not restart.
		if(!audio.isPlaying){
			audio.Play();
		}else
		{
			//do nothing

		}

	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void toggleMute(){
		
		if(icon.sprite == mute){
			//then set the icon to not mute
			
			icon.sprite = notMute;
			AudioListener.volume = 1;
		}else{
			//set the icon to mute
			
			icon.sprite = mute;
			AudioListener.volume = 0;
		}
		
	}
}
