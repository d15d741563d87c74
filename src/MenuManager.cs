/*
 * Handles the main menu buttons. Each handler plays a feedback sound when SoundEffects is "true",
 * then either starts a coroutine that animates the menu away and loads another scene, or opens the
 * exit or infos panel over a background panel. Closing a panel sends the opposite triggers to the
 * reward, infos and logo animators, turns the buttons back on through the main animator and hides
 * the background after 0.5 s. Start begins the background music once per application run and keeps
 * its AudioSource across scene loads through a static reference, which SettingsManager uses to
 * play and stop the music.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MenuManager : MonoBehaviour
{
    [SerializeField]
    Animator animator;
    [SerializeField]
    Animator logoAnimation;
    [SerializeField]
    Animator videoRewardAdsAnimation;
    [SerializeField]
    Animator infosButtonAnimation;
    [SerializeField]
    Animator infosPanelAnimation;

    public GameObject backgroundPanel;

    public GameObject buttonClickSound;
    public GameObject panelSound;
    public GameObject backButtonSound;

    /// <summary>
    /// Shared with SettingsManager. It stays null until a menu Start runs while BackgroundMusic is
    /// "true".
    /// </summary>
    public static AudioSource audioBackground = null;
	/// <summary>
	/// Static, so it keeps its value when Main_Menu is reloaded. Once it is true, later visits
	/// neither fetch nor replay the music, but a visit made while it is still false starts the
	/// music if the setting has since been turned on.
	/// </summary>
	static bool AudioBegin;
	
    
    public void Start()
    {
        if (PlayerPrefs.GetString("BackgroundMusic") == "true" && !AudioBegin)
        {
			// The AudioSource is the one on this menu object.
			audioBackground = GetComponent<AudioSource>();
            audioBackground.Play();
			AudioBegin = true;
			// Passing the component keeps its whole GameObject, including this MenuManager, across
			// scene loads.
			DontDestroyOnLoad(audioBackground);
        }
    }

    /// <summary>
    /// Play, Settings and Shop share one pattern: a click sound, then a coroutine that hides the
    /// menu for 0.7 s before loading LevelSelect, Settings or GameOptions.
    /// </summary>
    public void PlayButton(){
        if (PlayerPrefs.GetString("SoundEffects") == "true")
        {
            buttonClickSound.GetComponent<AudioSource>().Play();
        }
        StartCoroutine(PlayAnim());
    }

    public void SettingsButton()
    {
        if (PlayerPrefs.GetString("SoundEffects") == "true")
        {
            buttonClickSound.GetComponent<AudioSource>().Play();
        }
        StartCoroutine(SettingsScene());
    }

    public void ShopButton()
    {
        if (PlayerPrefs.GetString("SoundEffects") == "true")
        {
            buttonClickSound.GetComponent<AudioSource>().Play();
        }
        StartCoroutine(GameOptionsScene());
    }

    public void ExitGame(){
        if (PlayerPrefs.GetString("SoundEffects") == "true")
        {
            panelSound.GetComponent<AudioSource>().Play();
        }
        // The background panel is activated before the exit panel animates in, and ExitPanelOff
        // hides it again.
        backgroundPanel.SetActive(true);
        videoRewardAdsAnimation.SetTrigger("RewardDown");
        infosButtonAnimation.SetTrigger("InfosDown");
        logoAnimation.SetTrigger("LogoUp");
        animator.SetTrigger("PanelExitOn");
    }

    /// <summary>
    /// Does the same as ExitGame but opens the infos panel through its own animator instead of the
    /// main animator's exit panel.
    /// </summary>
    public void InfosGame()
    {
        if (PlayerPrefs.GetString("SoundEffects") == "true")
        {
            panelSound.GetComponent<AudioSource>().Play();
        }
        backgroundPanel.SetActive(true);
        videoRewardAdsAnimation.SetTrigger("RewardDown");
        infosButtonAnimation.SetTrigger("InfosDown");
        logoAnimation.SetTrigger("LogoUp");
        infosPanelAnimation.SetTrigger("InfosPanelDown");
    }

    public void InfosPanelOff()
    {
        if (PlayerPrefs.GetString("SoundEffects") == "true")
        {
            backButtonSound.GetComponent<AudioSource>().Play();
        }
        StartCoroutine(InfosPanelUp());
    }

    public void ExitGameYes(){
        if (PlayerPrefs.GetString("SoundEffects") == "true")
        {
            buttonClickSound.GetComponent<AudioSource>().Play();
        }
        // Application.Quit has no effect while running inside the Unity editor.
        Application.Quit();
    }

    IEnumerator PlayAnim()
    {
        videoRewardAdsAnimation.SetTrigger("RewardDown");
        infosButtonAnimation.SetTrigger("InfosDown");
        logoAnimation.SetTrigger("LogoUp");
        animator.SetTrigger("ButtonOff");
        yield return new WaitForSeconds(0.7f); 
        SceneManager.LoadScene("LevelSelect");
    }

    IEnumerator SettingsScene()
    {
        videoRewardAdsAnimation.SetTrigger("RewardDown");
        infosButtonAnimation.SetTrigger("InfosDown");
        logoAnimation.SetTrigger("LogoUp");
        animator.SetTrigger("ButtonOff");
        yield return new WaitForSeconds(0.7f); 
        SceneManager.LoadScene("Settings");
    }

    IEnumerator GameOptionsScene()
    {
        videoRewardAdsAnimation.SetTrigger("RewardDown");
        infosButtonAnimation.SetTrigger("InfosDown");
        logoAnimation.SetTrigger("LogoUp");
        animator.SetTrigger("ButtonOff");
        yield return new WaitForSeconds(0.7f);
        SceneManager.LoadScene("GameOptions");
    }

    public void ExitGameNo(){

        if (PlayerPrefs.GetString("SoundEffects") == "true")
        {
            backButtonSound.GetComponent<AudioSource>().Play();
        }
        StartCoroutine(ExitPanelOff());
    }

    /// <summary>
    /// Sends the triggers that reverse ExitGame's. The background panel is hidden only after the
    /// 0.5 s wait, so it stays up while the panel animates out.
    /// </summary>
    IEnumerator ExitPanelOff()
    {
        videoRewardAdsAnimation.SetTrigger("RewardBegin");
        infosButtonAnimation.SetTrigger("InfosBegin");
        logoAnimation.SetTrigger("LogoDown");
        animator.SetTrigger("ButtonOn");
        animator.SetTrigger("PanelExitOff");
        yield return new WaitForSeconds(0.5f); 
        backgroundPanel.SetActive(false);
    }

    /// <summary>
    /// Mirrors ExitPanelOff for the infos panel, sending two triggers to the infos animator before
    /// the same 0.5 s wait.
    /// </summary>
    IEnumerator InfosPanelUp()
    {
        videoRewardAdsAnimation.SetTrigger("RewardBegin");
        infosButtonAnimation.SetTrigger("InfosBegin");
        logoAnimation.SetTrigger("LogoDown");
        animator.SetTrigger("ButtonOn");
        infosPanelAnimation.SetTrigger("InfosPanelUp");
        infosPanelAnimation.SetTrigger("InfosPanelBegin");
        yield return new WaitForSeconds(0.5f);
        backgroundPanel.SetActive(false);
    }
}
