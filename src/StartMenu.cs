/*
 * Plays menu music, caps the frame rate at 45 and polls buttons only while the transition reports
 * Done. Pressing Start sets buttonPressed to 0 and plays the transition; once it is Done, Update
 * loads scene 2.
 */
using UnityEngine;

public class StartMenu : MonoBehaviour {

	public KButton StartButton;
	public KButton ExitButton;
	public KButton CreditsButton;
	public KButton MoreGames;
	public EMTransition trans;
	
	int buttonPressed;

	// Use this for initialization
	void Start () {
		buttonPressed = -1;
		MusikPlayer.MPlayer.PlaySong("Menu", "Musik", MusikPlayerState.CrossFeed, true);
		Application.targetFrameRate = 45;
	}
	
	// Update is called once per frame
	void Update () {
		if(trans.Done){
			if(buttonPressed==0){
				Application.LoadLevel(2);
				
			}
			
			CheckButtons();
		}
	}
	
	void CheckButtons(){
		if(StartButton.State==StateButton.Pressed){
			SoundEffectPlayer.EffectPlayer.PlayEffect("Button");
			buttonPressed = 0;
			trans.Play(true);
			
		}
		
		if(MoreGames.State==StateButton.Pressed){
			FlurryAgent.Instance.logEvent("ChartBoost_MoreGames");
			ChartboostExample.obj.MoreGames();
		}
		
		
	}
}
