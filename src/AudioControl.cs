using UnityEngine;
using UnityEngine.UI;

public class AudioControl : MonoBehaviour {

	public GameObject muteBtn;
	public Sprite mute;
	public Sprite notMute;
	private Image icon;

	// Use this for initialization
	void Start () {

		icon = muteBtn.GetComponent<Image>();
		// Only a volume of exactly 1 shows the not-mute icon; any other value, such as 0.5, shows
		// mute.
		if(AudioListener.volume == 1){	//if the sound is 1 then set it to notMute
			icon.sprite = notMute;
		}else{
			icon.sprite = mute;
		}
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void toggleMute(){

		// The current icon, not the volume, decides which way the toggle goes.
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
