using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameSceneManagement : MonoBehaviour {

	//Panel Sound
	public GameObject panelSound;
	//Back Button Sound
	public GameObject backButtonSound;
	//Pause Menu Animator
	[SerializeField]
	private Animator pauseMenuAnimator;

	//Black Panel
	public GameObject backgroundPanel;

	//Victory Panel
	public GameObject victoryPanel;

	//Victory Stars
	public GameObject star1;
	public GameObject star2;
	public GameObject star3;

	//Texts Game Objects
	public Text coinsGained;
	public Text spaceShipDestroyed;
	public Text allCoins;

	//Times Up Panel
	public GameObject timesUpPanel;

	//!!!!!!!! WORKING FUNCTIONS !!!!!!!!!
	public void PauseButtonTrue(){
		//Stop Timer
		PlayerPrefs.SetString("timer", "false");
		//Sound Effects
		if(PlayerPrefs.GetString("SoundEffects") == "true"){
			//Panel sounds
			panelSound.GetComponent <AudioSource>().Play ();
		}
		pauseMenuAnimator.SetTrigger ("PauseMenuTrue");
		StopAllCoroutines();
		backgroundPanel.SetActive (true);
	}

	public void PauseButtonFalse(){
		//Sound Effects
		if(PlayerPrefs.GetString("SoundEffects") == "true"){
			//Panel sounds
			backButtonSound.GetComponent <AudioSource>().Play ();
		}
		//Resume Timer
		PlayerPrefs.SetString("timer", "true");
		pauseMenuAnimator.SetTrigger ("PauseMenuFalse");
		StartCoroutine(BackgroundFadingOut());
	}

	public void MainMenu(){
		SceneManager.LoadScene("Main_Menu", LoadSceneMode.Single);
	}
	//!!!!!!!! END WORKING FUNCTIONS !!!!!!!!!

	//FUNCTIONS AUXILLIARS
	//Function to wait
	IEnumerator BackgroundFadingOut(){
		//yield on a new YieldInstruction that waits for 0.5 seconds.
		yield return new WaitForSeconds(0.5f);
		backgroundPanel.SetActive (false);
	}

}
