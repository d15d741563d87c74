using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using GoogleMobileAds.Api;


public class GameOptionsManager : MonoBehaviour {

	//=============

	private RewardBasedVideoAd rewardBasedVideoAd;

	//Panel Sound
	public GameObject panelSound;
	//Back Button Sound
	public GameObject backButtonSound;
	//Button Click Sound
	public GameObject buttonClickSound;

	//Side Panel Animator
	public Animator sidePanelAnimation;

	//Space Ship Panel Animator
	[SerializeField]
	private Animator spaceShipPanelAnimation;

	//Cross Hair Panel Animator
	[SerializeField]
	private Animator crossHairPanelAnimation;

	//Laser Panel Animator
	[SerializeField]
	private Animator laserPanelAnimation;

	//Background Ad Animator
	public Animator backgroundAdPanel;

	//Video Ad Animator
	public Animator videoAdPanel;

	//Back Button Animator
	[SerializeField]
	private Animator backButtonAnimation;

	//Backgrond Ad Game Object
	public GameObject backgroundAdGO;

	//Video Ad Button
	public GameObject videoAdButton;


	//Panel Test
	private int SSTest; //SS = Space Ship
	private int CHTest; //CH = Cross Hair
	private int LTest; //Laser

	//Highlight Button images
	public Sprite buttonHighlighOn;
	public Sprite buttonHighlighOff;

	//Space Ship Buttons
	public GameObject spaceShipButton;
	public GameObject crosshairButton;
	public GameObject laserButton;

	//Space Ship Panels
	public GameObject spaceShipPanel;
	public GameObject crosshairPanel;
	public GameObject laserPanel;

	//Change Sprites Buttons
	public GameObject previousSpaceShipButton;
	public GameObject nextSpaceShipButton;
	public GameObject previousCrosshairButton;
	public GameObject nextCrosshairButton;
	public GameObject previousLaserButton;
	public GameObject nextlaserButton;

	//Space ships sprites
	public GameObject[] spaceShipSprites;
	public int[] spaceShipPrice;

	//Crosshair Buy Button
	public GameObject[] crosshairBuyButton;

	//Cross Hair Locks
	public GameObject[] crosshairLocks;

	//Cross Hair Price Texts
	public Text[] crosshairPriceText;

	//All Crosshair Game Objects
	public GameObject[] allCrosshairGameObjects;
	public int[] crosshairPrice;

	//Cross Hair Selected Images
	public GameObject[] selectedImages;

	//All Coins Text
	public Text totalCoins;

	//Buy Panel
	public GameObject buyPanel;

	//Price SS
	public Text PriceSS;

	//Lock Manager
	public GameObject lockManager;

	//Chosen Space Ship Manager
	public GameObject chosenSpaceShip;

	//Laser Buy Button
	public GameObject[] laserBuyButton;

	//Laser Locks
	public GameObject[] laserLocks;

	//Laser Price Texts
	public Text[] laserPriceText;

	//Laser Text GameObject
	public GameObject[] laserTextGameObject;

	//All Laser Game Objects
	public GameObject[] allLaserGameObjects;

	//Laser Prices
	public int[] laserPrice;

	//Laser Selected Images
	public GameObject[] laserSelectedImages;

	//Video ad button blink timer
	private float timeColor;

	//Video ad button blink color index
	private int indexColor;

	//Arrows sounds
	public GameObject arrowsSound;

	//Characters begin and end lock lists
	private int laserItemSpot;
	private int laserBeginList;
	private int laserEndList;

	private int itemSpot;
	private int itemSelectedId;
	private int crosshairItemSpot;
	private int beginList;
	private int endList;

	// Use this for initialization
	void Start () {

		rewardBasedVideoAd = RewardBasedVideoAd.Instance;
		LoadRewardVideoBaseAd ();

		//Based video add reward callbacks
		rewardBasedVideoAd.OnAdLoaded += HandleOnAdLoaded;
		rewardBasedVideoAd.OnAdFailedToLoad += HandleOnAdFailedToLoad;
		rewardBasedVideoAd.OnAdOpening += HandleOnAdOpening;
		rewardBasedVideoAd.OnAdStarted += HandleOnAdStarted;
		rewardBasedVideoAd.OnAdRewarded += HandleOnAdRewarded;
		rewardBasedVideoAd.OnAdClosed += HandleOnAdCloased;
		rewardBasedVideoAd.OnAdLeavingApplication += HandleOnAdLeavingApplication;
		//=============





		//!!!!! Sound Management !!!!!
		if(PlayerPrefs.GetString("SoundEffects") == "true"){
			//Panel sounds
			panelSound.GetComponent <AudioSource>().Play ();
		}
		//=============

		//Set initial variable for panel tests
		SSTest = 1;

		//Show Space Ship panel
		spaceShipPanelAnimation.SetTrigger("SpaceShipPanelShow");

		//Turn on Side Panel
		sidePanelAnimation.SetTrigger("SidePanelShow");

		//Set highlighted sprite on Space Ship Light Bean initial
		spaceShipButton.GetComponent <Image>().sprite = buttonHighlighOn;

		//Put total coins text
		totalCoins.text = PlayerPrefs.GetInt("totalCoins").ToString();

		////////////// SPACE SHIP CONFIGURATION

		//Initialize Item Spot
		itemSpot = 0;

		//Desaitvate all sprites
		for(int i = 0; i < spaceShipSprites.Length; i++){
			spaceShipSprites[i].SetActive(false);
		}

		//Aactivate Index 0 sprites
		spaceShipSprites[0].SetActive(true);

		//Activate next button and desactvate previous sprite button if item spot is 0
		nextSpaceShipButton.SetActive(true);
		previousSpaceShipButton.SetActive(false);

		//Show chosen mark if the first space ship is the actual one
		if (PlayerPrefs.GetInt ("actualSpacShip") == 1) {
			chosenSpaceShip.SetActive (true);
		}
		//Initialize item selected id
		itemSelectedId = 1;
		//////////// END SPACE SHIP CONFIGURATION

		//////////// CROSS HAIR CONFIGURATION
		//Desaitvate buttons
		previousCrosshairButton.SetActive(false);

		//Put prices in buttons
		for(int i = 0; i < crosshairPrice.Length; i++){
			if (i == 0) {
				crosshairPriceText [i].text = "0";
			} else {
				crosshairPriceText [i - 1].text = crosshairPrice [i].ToString ();
			}
		}

		//Test which crosshairs are unlocked
		int count = 0;
		for(int i = 2; i < 36; i++){
			string aux = "Crosshair" + i + "Unlocked";
			if(PlayerPrefs.GetString(aux) == "true"){
				crosshairLocks[count].SetActive (false);
				crosshairBuyButton [count].SetActive (false);
			}
			count++;
		}

		Debug.Log (PlayerPrefs.GetInt ("actualCrosshair"));
		//Test if Adact crosshair is true
		for(int i = 0; i < selectedImages.Length; i++){
			if(i == (PlayerPrefs.GetInt("actualCrosshair")-1)){
				selectedImages[i].SetActive(true);
			}else{
				selectedImages[i].SetActive(false);
			}
		}

		//////////// END CROSS HAIR CONFIGURATION

		//////////// LASER CONFIGURATION
		//Desaitvate buttons
		previousLaserButton.SetActive(false);

		//Put prices in buttons
		for(int i = 0; i < laserPrice.Length; i++){
			if (i == 0) {
				laserPriceText [i].text = "0";
			} else {
				laserPriceText [i - 1].text = laserPrice [i].ToString ();
			}
		}

		//Test which lasers are unlocked
		int countL = 0;
		for(int i = 2; i < 9; i++){
			string aux = "Laser" + i + "Unlocked";
			if(PlayerPrefs.GetString(aux) == "true"){
				laserLocks[countL].SetActive (false);
				laserBuyButton [countL].SetActive (false);
				laserTextGameObject [countL].SetActive (false);
			} else {
				laserLocks[countL].SetActive (true);
				laserBuyButton [countL].SetActive (true);
				laserTextGameObject [countL].SetActive (true);
			}
			countL++;
		}

		Debug.Log (PlayerPrefs.GetInt ("actualLaser"));
		//Test if Adact laser is true
		for(int i = 0; i < laserSelectedImages.Length; i++){
			if(i == (PlayerPrefs.GetInt("actualLaser")-1)){
				laserSelectedImages[i].SetActive(true);
			}else{
				laserSelectedImages[i].SetActive(false);
			}
		}
		//////////// END LASER CONFIGURATION

	}
		

	private void LoadRewardVideoBaseAd(){
		Debug.Log ("tttttttttttttttttttttttttt");
		string adUnitId = "YOUR_AD_UNIT_ID";

		rewardBasedVideoAd.LoadAd(new AdRequest.Builder().Build(), adUnitId);
		Debug.Log ("tttttttttttttttttttttttttt");
	}


	public void ShowRewardVideoBasedAd(){
		if (rewardBasedVideoAd.IsLoaded ()) {
			Debug.Log ("TEST aaaaaaaaaaaaaa Ads loaded");
			rewardBasedVideoAd.Show();
			LoadRewardVideoBaseAd ();
			totalCoins.text = PlayerPrefs.GetInt("totalCoins").ToString();
		} else {
			LoadRewardVideoBaseAd ();
		}
	}
		
	public void HandleOnAdLoaded(object sender, System.EventArgs args){
	}

	public void HandleOnAdFailedToLoad(object sender, AdFailedToLoadEventArgs args){
	}

	public void HandleOnAdOpening(object sender, System.EventArgs args){
	}

	public void HandleOnAdStarted(object sender, System.EventArgs args){
	}

	public void HandleOnAdCloased(object sender, System.EventArgs args){
	}

	public void HandleOnAdRewarded(object sender, GoogleMobileAds.Api.Reward args){

		int aux = 0;

		aux = PlayerPrefs.GetInt ("totalCoins");
		aux += 100;
		PlayerPrefs.SetInt ("totalCoins", aux);

		totalCoins.text = PlayerPrefs.GetInt("totalCoins").ToString();
	}

	public void HandleOnAdLeavingApplication(object sender, System.EventArgs args){
	}

	void OnDestroy () {
		rewardBasedVideoAd.OnAdRewarded -= HandleOnAdRewarded;
	}

	//=============


	// Update is called once per frame
	void Update () {
		totalCoins.text = PlayerPrefs.GetInt("totalCoins").ToString ();
		//=-=-
		timeColor += Time.deltaTime;
		if (timeColor > 0.5f) {
			if (indexColor == 0) {
				videoAdButton.GetComponent<Image>().color = Color.red;
				indexColor = 1;
			} else {
				videoAdButton.GetComponent<Image>().color = Color.yellow;
				indexColor = 0;
			}

			timeColor = 0.0f;

		}

	}

	//!!!!!!!! WORKING FUNCTIONS !!!!!!!!!

	/////// SPACE SHIP YART

	//Function to active Space Ship panel
	public void SpaceShipButtonClick(){

		//Sound Effects
		if(PlayerPrefs.GetString("SoundEffects") == "true"){
			//Panel sounds
			panelSound.GetComponent <AudioSource>().Play ();
		}

		if (SSTest == 0) {
			if (CHTest == 1) {
				crossHairPanelAnimation.SetTrigger ("CrossHairHide");
				crossHairPanelAnimation.SetTrigger ("CrossHairTurn");
				crossHairPanelAnimation.SetTrigger ("CrossHairBegin");
			}
			if (LTest == 1) {
				laserPanelAnimation.SetTrigger ("LaserPanelHide");
				laserPanelAnimation.SetTrigger ("LaserPanelTurn");
				laserPanelAnimation.SetTrigger ("LaserPanelBegin");
			}
			spaceShipPanelAnimation.SetTrigger ("SpaceShipPanelShow");
			SSTest = 1;
			CHTest = 0;
			LTest = 0;
		}

		Debug.Log ("SpaceShip Test: " + SSTest);
		Debug.Log ("CrossHair Test: " + CHTest);
		Debug.Log ("Laser Test: " + LTest);

		//SpaceShip
		spaceShipButton.GetComponent <Image> ().sprite = buttonHighlighOn;

		//Cross Hair
		crosshairButton.GetComponent <Image>().sprite = buttonHighlighOff;

		//Laser
		laserButton.GetComponent <Image>().sprite = buttonHighlighOff;
	}
	/////// END SPACE SHIP

	/////// CROSS HAIR YART
	public void CrosshairButtonClick(){

		//Sound Effects
		if(PlayerPrefs.GetString("SoundEffects") == "true"){
			//Panel sounds
			panelSound.GetComponent <AudioSource>().Play ();
		}

		if (CHTest == 0) {
			if (SSTest == 1) {
				spaceShipPanelAnimation.SetTrigger ("SpaceShipPanelHide");
				spaceShipPanelAnimation.SetTrigger ("SpaceShipPanelTurn");
				spaceShipPanelAnimation.SetTrigger ("SpaceShipPanelBegin");
			}
			if (LTest == 1) {
				laserPanelAnimation.SetTrigger ("LaserPanelHide");
				laserPanelAnimation.SetTrigger ("LaserPanelTurn");
				laserPanelAnimation.SetTrigger ("LaserPanelBegin");
			}
			crossHairPanelAnimation.SetTrigger ("CrossHairShow");
			SSTest = 0;
			CHTest = 1;
			LTest = 0;
		}

		Debug.Log ("SpaceShip Test: " + SSTest);
		Debug.Log ("CrossHair Test: " + CHTest);
		Debug.Log ("Laser Test: " + LTest);

		//SpaceShip
		spaceShipButton.GetComponent <Image>().sprite = buttonHighlighOff;

		//Cross Hair
		crosshairButton.GetComponent <Image>().sprite = buttonHighlighOn;

		//Laser
		laserButton.GetComponent <Image>().sprite = buttonHighlighOff;
	}
	/////// END CROSS HAIR

	/////// LASER YART
	public void LaserButtonClick(){

		//Sound Effects
		if(PlayerPrefs.GetString("SoundEffects") == "true"){
			//Panel sounds
			panelSound.GetComponent <AudioSource>().Play ();
		}

		if (LTest == 0) {
			if (SSTest == 1) {
				spaceShipPanelAnimation.SetTrigger ("SpaceShipPanelHide");
				spaceShipPanelAnimation.SetTrigger ("SpaceShipPanelTurn");
				spaceShipPanelAnimation.SetTrigger ("SpaceShipPanelBegin");
			}
			if (CHTest == 1) {
				crossHairPanelAnimation.SetTrigger ("CrossHairHide");
				crossHairPanelAnimation.SetTrigger ("CrossHairTurn");
				crossHairPanelAnimation.SetTrigger ("CrossHairBegin");
			}
			laserPanelAnimation.SetTrigger ("LaserPanelShow");
			SSTest = 0;
			CHTest = 0;
			LTest = 1;
		}

		Debug.Log ("SpaceShip Test: " + SSTest);
		Debug.Log ("CrossHair Test: " + CHTest);
		Debug.Log ("Laser Test: " + LTest);

		//Laser
		laserButton.GetComponent <Image>().sprite = buttonHighlighOn;

		//SpaceShip
		spaceShipButton.GetComponent <Image> ().sprite = buttonHighlighOff;

		//Cross Hair
		crosshairButton.GetComponent <Image>().sprite = buttonHighlighOff;
	}
	/////// END LASER

	/////// SPACE SHIP YART
	//Function to go next to see more space ship models
	public void NextSpaceShip(){
		//In reference if item spot is get to spritesLength
		if (itemSpot < (spaceShipSprites.Length - 1)) {

			//Sound Effects
			if(PlayerPrefs.GetString("SoundEffects") == "true"){
				//Panel sounds
				arrowsSound.GetComponent <AudioSource>().Play();
			}

			//Desactivate all sprites
			for (int i = 0; i < spaceShipSprites.Length; i++) {
				spaceShipSprites[i].SetActive(false);
			}

			//Activate item spot index sprite
			itemSpot = itemSpot + 1;
			spaceShipSprites[itemSpot].SetActive(true);
			Debug.Log("item " + itemSpot);

			//Check if item is unlocked and chosen
			int aux = itemSpot + 1;
			string testSS = "SpaceShip" + aux + "Unlocked";
			Debug.Log("SSU " + testSS);
			if (PlayerPrefs.GetString (testSS) == "false") {
				lockManager.SetActive (true);
				chosenSpaceShip.SetActive (false);
				buyPanel.SetActive (true);
				PriceSS.text = spaceShipPrice [itemSpot].ToString();
			} else {
				lockManager.SetActive (false);
				buyPanel.SetActive (false);
				if (PlayerPrefs.GetInt ("actualSpacShip") == (aux)) {
					chosenSpaceShip.SetActive (true);
				} else {
					chosenSpaceShip.SetActive (false);
				}
			}
			//END

			//Activate previous button
			previousSpaceShipButton.SetActive(true);

			//Desactivate next button if last item spot is reached
			if (itemSpot == (spaceShipSprites.Length - 1)) {
				nextSpaceShipButton.SetActive(false);
			}
			itemSelectedId = aux;
		} else {
			nextSpaceShipButton.SetActive(false);
		}
	}

	//Function to go back to see more space ship models
	public void PreviousSpaceShip(){
		//In reference if item spot is get to 0
		if (itemSpot > 0) {

			//Sound Effects
			if(PlayerPrefs.GetString("SoundEffects") == "true"){
				//Panel sounds
				arrowsSound.GetComponent <AudioSource>().Play();
			}

			//Desactivate all sprites
			for (int i = 0; i < spaceShipSprites.Length; i++) {
				spaceShipSprites[i].SetActive(false);
			}

			//Activate item spot index sprite
			itemSpot = itemSpot - 1;
			spaceShipSprites[itemSpot].SetActive(true);
			nextSpaceShipButton.SetActive (true);
			Debug.Log("item " + itemSpot);

			//Check if item is unlocked and chosen
			int aux = itemSpot + 1;
			string testSS = "SpaceShip" + aux + "Unlocked";
			Debug.Log("SSU " + testSS);
			if (PlayerPrefs.GetString (testSS) == "false") {
				lockManager.SetActive (true);
				chosenSpaceShip.SetActive (false);
				buyPanel.SetActive (true);
				PriceSS.text = spaceShipPrice [itemSpot].ToString();
			} else {
				lockManager.SetActive (false);
				buyPanel.SetActive (false);
				if (PlayerPrefs.GetInt ("actualSpacShip") == (aux)) {
					chosenSpaceShip.SetActive (true);
				} else {
					chosenSpaceShip.SetActive (false);
				}
			}
			//END

			//Desactivate previous button if first item spot is reached
			if (itemSpot == 0) {
				previousSpaceShipButton.SetActive(false);
			}
			itemSelectedId = aux;
		} else {
			previousSpaceShipButton.SetActive(false);
		}
	}

	//Function to set space ship
	public void ChosenSpaceShip(int id){
		string testSS = "SpaceShip" + id + "Unlocked";
		if (PlayerPrefs.GetString (testSS) == "true") {
			buyPanel.SetActive (false);
			chosenSpaceShip.SetActive (true);
			PlayerPrefs.SetInt("actualSpacShip",id);
		}
	}
	//END

	//Function to buy space ship
	public void BuySpaceShip(){
		Debug.Log("sapceshipPrice: " + spaceShipPrice[itemSelectedId-1]);
		int aux = 0;
		if ((spaceShipPrice [itemSelectedId - 1] <= PlayerPrefs.GetInt ("totalCoins")) && PlayerPrefs.GetInt ("totalCoins") > 0 && spaceShipPrice [itemSelectedId - 1] > 0) {

			//Sound Effects
			if(PlayerPrefs.GetString("SoundEffects") == "true"){
				//Clicked button sounds
				buttonClickSound.GetComponent <AudioSource>().Play();
			}

			lockManager.SetActive(false);
			aux = PlayerPrefs.GetInt ("totalCoins") - spaceShipPrice [itemSelectedId - 1];
			PlayerPrefs.SetInt ("totalCoins", aux);
			totalCoins.text = aux.ToString ();
			string testSS = "SpaceShip" + (itemSelectedId) + "Unlocked";
			PlayerPrefs.SetString (testSS, "true");
			ChosenSpaceShip (itemSelectedId);
			Debug.Log("itemSelectedId " + itemSelectedId);
		} else {
			//Display Ad to obtain more coins
			backgroundAdGO.SetActive(true);
			StartCoroutine (AdPanelOn ());
		}
	}
	//END SPACE SHIPS

	/////// CROSS HAIR YART
	//Next Crosshair Function
	public void NextCrosshair(){
		//In reference if item spot is get to spritesLength
		if (crosshairItemSpot < 2) {

			//Sound Effects
			if(PlayerPrefs.GetString("SoundEffects") == "true"){
				//Panel sounds
				arrowsSound.GetComponent <AudioSource>().Play();
			}

			//Desactivate all sprites
			for (int i = 0; i < allCrosshairGameObjects.Length; i++) {
				allCrosshairGameObjects[i].SetActive(false);
			}

			//Activate item spot index sprite
			crosshairItemSpot = crosshairItemSpot + 1;
			if (crosshairItemSpot == 1) {
				beginList = 13;
				endList = 24;
			} else if (crosshairItemSpot == 2) {
				beginList = 25;
				endList = 35;
			}
			for (int i = 0; i < allCrosshairGameObjects.Length; i++) {
				if(i >= (beginList - 1) && i <= (endList - 1)){
					allCrosshairGameObjects[i].SetActive(true);
				}
			}

			//Activate previous button
			previousCrosshairButton.SetActive(true);

			//Desactivate next button if last item spot is reached
			if (crosshairItemSpot == 2) {
				nextCrosshairButton.SetActive(false);
			}
		} else {
			nextCrosshairButton.SetActive(false);
		}
	}

	//Function to go back to see more Crosshair models
	public void PreviousCrosshair(){
		//In reference if item spot is get to 0
		if (crosshairItemSpot > 0) {

			//Sound Effects
			if(PlayerPrefs.GetString("SoundEffects") == "true"){
				//Panel sounds
				arrowsSound.GetComponent <AudioSource>().Play();
			}

			//Desactivate all sprites
			for (int i = 0; i < allCrosshairGameObjects.Length; i++) {
				allCrosshairGameObjects[i].SetActive(false);
			}

			//Activate item spot index sprite
			crosshairItemSpot = crosshairItemSpot - 1;
			Debug.Log("ttt" + crosshairItemSpot);
			if (crosshairItemSpot == 1) {
				beginList = 13;
				endList = 24;
			} else if (crosshairItemSpot == 0) {
				beginList = 1;
				endList = 12;
			}
			for (int i = 0; i < allCrosshairGameObjects.Length; i++) {
				if(i >= (beginList - 1) && i <= (endList - 1)){
					allCrosshairGameObjects[i].SetActive(true);
				}
			}

			//Activate next button
			nextCrosshairButton.SetActive(true);

			//Desactivate previous button if first item spot is reached
			if (crosshairItemSpot == 0) {
				previousCrosshairButton.SetActive(false);
			}
		} else {
			previousCrosshairButton.SetActive(false);
		}
	}

	//Buy Crosshair
	public void BuyCrosshair(int id){
		int aux = 0;
		if ((crosshairPrice [id - 1] <= PlayerPrefs.GetInt ("totalCoins")) && PlayerPrefs.GetInt ("totalCoins") > 0 && crosshairPrice [id - 1] > 0) {

			//Sound Effects
			if(PlayerPrefs.GetString("SoundEffects") == "true"){
				//Clicked button sounds
				buttonClickSound.GetComponent <AudioSource>().Play();
			}

			crosshairLocks[(id-2)].SetActive(false);
			crosshairBuyButton [(id-2)].SetActive (false);
			for (int i = 0; i < selectedImages.Length; i++) {
				selectedImages [i].SetActive (false);
			}
			selectedImages [(id-1)].SetActive (true);
			aux = PlayerPrefs.GetInt ("totalCoins") - crosshairPrice [id - 1];
			PlayerPrefs.SetInt ("totalCoins", aux);
			totalCoins.text = aux.ToString ();
			PlayerPrefs.SetInt ("actualCrosshair", id);
			string aux2 = "Crosshair" + id + "Unlocked";
			PlayerPrefs.SetString (aux2, "true");
		} else {
			//Display Ad to obtain more coins
			backgroundAdGO.SetActive(true);
			StartCoroutine (AdPanelOn ());
		}
	}

	//Function to chosen another Crosshair
	public void ChosenCrosshair(int id){
		string aux = "Crosshair" + id + "Unlocked";
		if (PlayerPrefs.GetString(aux) == "true") {
			for (int i = 0; i < selectedImages.Length; i++) {
				selectedImages [i].SetActive (false);
			}
			selectedImages [(id-1)].SetActive (true);
			PlayerPrefs.SetInt ("actualCrosshair", id);
		}
	}
	/////// END CROSS HAIR

	/////// LASER YART
	//Next Laser Function
	public void NextLaser(){
		Debug.Log ("tttttttttest22 lazer:  ");
		//In reference if item spot is get to spritesLength
		if (laserItemSpot < 1) {

			//Sound Effects
			if(PlayerPrefs.GetString("SoundEffects") == "true"){
				//Panel sounds
				arrowsSound.GetComponent <AudioSource>().Play();
			}

			//Desactivate all sprites
			for (int i = 0; i < allLaserGameObjects.Length; i++) {
				allLaserGameObjects[i].SetActive(false);
			}

			//Activate item spot index sprite
			laserItemSpot = laserItemSpot + 1;
			laserBeginList = 5;
			laserEndList = 8;
			for (int i = 0; i < allLaserGameObjects.Length; i++) {
				if(i >= (laserBeginList - 1) && i <= (laserEndList - 1)){
					allLaserGameObjects[i].SetActive(true);
				}
			}

			//Activate previous button
			previousLaserButton.SetActive(true);

			//Desactivate next button if last item spot is reached
			if (laserItemSpot == 1) {
				nextlaserButton.SetActive(false);
			}
		} else {
			nextlaserButton.SetActive(false);
		}
	}

	//Function to go back to see more Laser models
	public void PreviousLaser(){
		//In reference if item spot is get to 0
		if (laserItemSpot > 0) {
			
			//Sound Effects
			if(PlayerPrefs.GetString("SoundEffects") == "true"){
				//Panel sounds
				arrowsSound.GetComponent <AudioSource>().Play();
			}

			//Desactivate all sprites
			for (int i = 0; i < allLaserGameObjects.Length; i++) {
				allLaserGameObjects[i].SetActive(false);
			}

			//Activate item spot index sprite
			laserItemSpot = laserItemSpot - 1;
			Debug.Log("ttt" + crosshairItemSpot);
			laserBeginList = 1;
			laserEndList = 4;
			for (int i = 0; i < allLaserGameObjects.Length; i++) {
				if(i >= (laserBeginList - 1) && i <= (laserEndList - 1)){
					allLaserGameObjects[i].SetActive(true);
				}
			}

			//Activate next button
			nextlaserButton.SetActive(true);

			//Desactivate previous button if first item spot is reached
			if (laserItemSpot == 0) {
				previousLaserButton.SetActive(false);
			}
		} else {
			previousLaserButton.SetActive(false);
		}
	}

	//Buy Laser
	public void BuyLaser(int id){
		int aux = 0;
		if ((laserPrice [id - 1] <= PlayerPrefs.GetInt ("totalCoins")) && PlayerPrefs.GetInt ("totalCoins") > 0 && laserPrice [id - 1] > 0) {

			//Sound Effects
			if(PlayerPrefs.GetString("SoundEffects") == "true"){
				//Clicked button sounds
				buttonClickSound.GetComponent <AudioSource>().Play();
			}

			laserLocks[(id-2)].SetActive(false);
			laserBuyButton [(id-2)].SetActive (false);
			laserTextGameObject [(id-2)].SetActive (false);
			for (int i = 0; i < laserSelectedImages.Length; i++) {
				laserSelectedImages [i].SetActive (false);
			}
			laserSelectedImages [(id-1)].SetActive (true);
			aux = PlayerPrefs.GetInt ("totalCoins") - laserPrice [id - 1];
			PlayerPrefs.SetInt ("totalCoins", aux);
			totalCoins.text = aux.ToString ();
			PlayerPrefs.SetInt ("actualLaser", id);
			string aux2 = "Laser" + id + "Unlocked";
			PlayerPrefs.SetString (aux2, "true");
		} else {
			//Display Ad to obtain more coins
			backgroundAdGO.SetActive(true);
			StartCoroutine (AdPanelOn ());
		}
	}

	//Function to chosen another Laser
	public void ChosenLaser(int id){
		string aux = "Laser" + id + "Unlocked";
		if (PlayerPrefs.GetString(aux) == "true") {
			for (int i = 0; i < laserSelectedImages.Length; i++) {
				laserSelectedImages [i].SetActive (false);
			}
			laserSelectedImages [(id-1)].SetActive (true);
			PlayerPrefs.SetInt ("actualLaser", id);
			Debug.Log("llllllllllllllaaaaassssseeeerrrr: " + PlayerPrefs.GetInt("actualLaser"));
		}
	}
	/////// END LASER

	//Go back to Main Menu
	public void MainMenuBack(){
		//Sound Effects
		if(PlayerPrefs.GetString("SoundEffects") == "true"){
			//Panel sounds
			backButtonSound.GetComponent <AudioSource>().Play();
		}

		if (SSTest == 1) {
			spaceShipPanelAnimation.SetTrigger ("SpaceShipPanelHide");
			spaceShipPanelAnimation.SetTrigger ("SpaceShipPanelTurn");
			spaceShipPanelAnimation.SetTrigger ("SpaceShipPanelBegin");
		}
		if (CHTest == 1) {
			crossHairPanelAnimation.SetTrigger ("CrossHairHide");
			crossHairPanelAnimation.SetTrigger ("CrossHairTurn");
			crossHairPanelAnimation.SetTrigger ("CrossHairBegin");
		}
		if (LTest == 1) {
			laserPanelAnimation.SetTrigger ("LaserPanelHide");
			laserPanelAnimation.SetTrigger ("LaserPanelTurn");
			laserPanelAnimation.SetTrigger ("LaserPanelBegin");
		}
		backButtonAnimation.SetTrigger ("BackButtonDown");
		sidePanelAnimation.SetTrigger ("SidePanelHide");
		sidePanelAnimation.SetTrigger ("SidePanelBegin");
		StartCoroutine(BackToMainMenu());
	}

	//Close video ad panel
	public void PanelBack(){
		backgroundAdPanel.SetTrigger ("BackgroundOff");
		videoAdPanel.SetTrigger ("PanelOff");
		backgroundAdPanel.SetTrigger ("BackgroundBegin");
		videoAdPanel.SetTrigger ("PanelBegin");
		StartCoroutine(AdPanelOff());
	}

	//Functions to turn the video ad panel animation on and off
	IEnumerator AdPanelOn(){
		//yield on a new YieldInstruction that waits for 0.5 seconds.
		yield return new WaitForSeconds(0.5f);
		backgroundAdPanel.SetTrigger ("BackgroundOn");
		videoAdPanel.SetTrigger ("PanelOn");
	}
	IEnumerator AdPanelOff(){
		//yield on a new YieldInstruction that waits for 0.5 seconds.
		yield return new WaitForSeconds(0.5f);
		backgroundAdGO.SetActive(false);
	}
	//Function to return in Main Menu Scene
	IEnumerator BackToMainMenu(){
		//yield on a new YieldInstruction that waits for 0.3 seconds.
		yield return new WaitForSeconds(0.3f);
		SceneManager.LoadScene("Main_Menu");
	}
}
