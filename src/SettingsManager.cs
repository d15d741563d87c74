/*
 * Runs the settings screen. Start gives the music and effects buttons the sprite that matches each
 * saved "true" or "false" setting. Each button handler flips its setting and sprite, and the music
 * handler also plays or stops the shared menu music. The back button plays its sound, hides the
 * panel and loads Main_Menu after 0.4 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SettingsManager : MonoBehaviour
{
    [SerializeField]
    Animator backButtonAnimation;
    [SerializeField]
    Animator SettingsPanelAnimation;

    [SerializeField]
    Sprite SoundOn;
    [SerializeField]
    Sprite SoundOff;

    [SerializeField]
    GameObject musicButton;
    [SerializeField]
    GameObject effectsButton;

    public GameObject backButtonSound;

    void Start()
    {
        // Only the exact values "true" and "false" change a sprite. Any other stored value leaves
        // the scene's default sprite.
        if (PlayerPrefs.GetString("BackgroundMusic") == "true")
        {
            musicButton.GetComponent<Image>().sprite = SoundOn;
        } else if (PlayerPrefs.GetString("BackgroundMusic") == "false")
        {
            musicButton.GetComponent<Image>().sprite = SoundOff;
        }

        if (PlayerPrefs.GetString("SoundEffects") == "true")
        {
            effectsButton.GetComponent<Image>().sprite = SoundOn;
        }
        else if (PlayerPrefs.GetString("SoundEffects") == "false")
        {
            effectsButton.GetComponent<Image>().sprite = SoundOff;
        }
    }

    /// <summary>
    /// The toggle is decided by the saved value, not by the sprite. The null check covers the case
    /// where the menu music was never started, and in that case only the setting and sprite change.
    /// </summary>
    public void BackgroundMusicButton()
    {
        if (PlayerPrefs.GetString("BackgroundMusic") == "false")
        {
            if (MenuManager.audioBackground != null)
                MenuManager.audioBackground.Play();
            musicButton.GetComponent<Image>().sprite = SoundOn;
            PlayerPrefs.SetString("BackgroundMusic", "true");
        } else if (PlayerPrefs.GetString("BackgroundMusic") == "true")
        {
            if (MenuManager.audioBackground != null)
                MenuManager.audioBackground.Stop();
            musicButton.GetComponent<Image>().sprite = SoundOff;
            PlayerPrefs.SetString("BackgroundMusic", "false");
        }
    }

    /// <summary>
    /// No running sound needs stopping here. Other scripts check SoundEffects before each play, so
    /// the change applies from the next sound onward.
    /// </summary>
    public void SoundEffectsButton()
    {
        if (PlayerPrefs.GetString("SoundEffects") == "false")
        {
            effectsButton.GetComponent<Image>().sprite = SoundOn;
            PlayerPrefs.SetString("SoundEffects", "true");
        } else if (PlayerPrefs.GetString("SoundEffects") == "true")
        {
            effectsButton.GetComponent<Image>().sprite = SoundOff;
            PlayerPrefs.SetString("SoundEffects", "false");
        }
    }

    public void BackMainMenuButton()
    {

        if (PlayerPrefs.GetString("SoundEffects") == "true")
        {
            backButtonSound.GetComponent<AudioSource>().Play();
        }
        SettingsPanelAnimation.SetTrigger("SettingsPanelHide");
        backButtonAnimation.SetTrigger("BackButtonHide");
        StartCoroutine(BackButton());
    }

    /// <summary>
    /// Waits 0.4 s so the hide animations can play, then loads Main_Menu.
    /// </summary>
    IEnumerator BackButton()
    {
        yield return new WaitForSeconds(0.4f);
        SceneManager.LoadScene("Main_Menu");
    }
}
