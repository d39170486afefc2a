/*
 * Switches a Unity game between its menu, play, pause and game-over screens and keeps the sound
 * and life icons in step with shared static state. Each frame, Update spins the menu visuals,
 * shows the joystick only during unpaused play, checks for game over, and refreshes the life
 * icons. The button handlers set Time.timeScale and call panelActivator, and reset the static
 * values on ElementScript and SpawnerScript. RestartGame ends by calling StartGame, which ends by
 * calling toContinue, so all three share one path into play.
 */
using UnityEngine;
using UnityEngine.UI;

public class menuScript : MonoBehaviour
{
    [Header("Panel")]
    public GameObject gamePanel;
    public GameObject menuPanel;
    public GameObject overPanel;
    public GameObject pausePanel;

    [Space(20),Header("GameObject")]
    public GameObject joy;
    public Camera mainCamera;
    public GameObject pauseFilter;
    public GameObject bestScore;
    public GameObject background;
    public GameObject howTo;
    public GameObject barmah;
    public GameObject mute;
    public GameObject _pauseBtn;
    public GameObject[] raw;


    [Space(20),Header("Sprite")]
    public Sprite gameSprite;
    public Sprite pauseSprite;
    public Sprite overSprite;
    public Sprite muteOn, muteOff;
    public Texture2D can2, can1;



    [Space(20),Header("Animator")]
    public Animator cameraAnim;

    [Space(20),Header("Audio")]
    AudioSource source;
    public static bool isMute = false;
    public AudioClip playClip, pauseClip, contClip, overClip, resClip;

    [Space(20),Header("Text")]
    public Text highScore;
    public Text nowScore;
    public Text score;
    public static int overCounter = 0;


    void Start()
    {
        source = GetComponent<AudioSource>();
    }


    void Update()
    {
        // Rotation is scaled by deltaTime, so the menu art turns 100 degrees per second around z,
        // clockwise.
        if (!SpawnerScript.isPlay && menuPanel.activeSelf)
        {
            transform.Rotate(0, 0, -100 * Time.deltaTime);
            howTo.transform.Rotate(0, 0, -100 * Time.deltaTime);
        }
        // While playing unpaused, joyCreator is called on every frame.
        if (gamePanel.activeSelf && !pausePanel.activeSelf)
        {
            joy.SetActive(true);
            joy.GetComponent<joyController>().joyCreator();
        }
        else
        {
            joy.SetActive(false);
        }


        // gameOver runs before canBarı, so the over screen is set up in the same frame the play
        // flag drops.
        gameOver();
        canBarı();

    }

    //Oyun başlandığında
    public void StartGame()
    {
        // The menu is hidden when RestartGame calls this, so only a start from the menu plays
        // playClip; a restart plays resClip instead.
        if (menuPanel.activeSelf)
        {
            source.PlayOneShot(playClip);
            ElementScript.movSpeed = 1.5f;
        }
        cameraAnim.Play("camera");
        score.text = "0";
        ElementScript.isHighScore = false;
        bestScore.SetActive(false);
        healthRestart();
        ElementScript.skor = 0;
        ElementScript.hak = 3;
        // toContinue finishes the start: it sets timeScale to 1, shows only the game panel and
        // sets isPlay to true.
        toContinue();
    }
    //Oyun durdurulduğunda
    public void PauseGame()
    {
        source.PlayOneShot(pauseClip);
        // With timeScale at 0, deltaTime-scaled motion stops, but Update still runs and hides the
        // joystick because the pause panel is now active.
        Time.timeScale = 0;
        panelActivator(false, true, true, false);
        
        pauseFilter.SetActive(true);
        _pauseBtn.SetActive(false);
        GetComponent<SpriteRenderer>().sprite = pauseSprite;
        GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.6f);
    }
    //Oyun başlayınca tekrar devam ettirildiğinde
    public void toContinue()
    {
        if (pausePanel.activeSelf)
        {
            source.PlayOneShot(contClip);
        }

        GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1f);
        pauseFilter.SetActive(false);
        Time.timeScale = 1;
        panelActivator(false, true, false, false);
        _pauseBtn.SetActive(true);
        SpawnerScript.isPlay = true;
        GetComponent<SpriteRenderer>().sprite = gameSprite;
    }
    //Game Over durumu
    void gameOver()
    {
        // panelActivator below hides the game panel, so this block runs on only one frame per game
        // over.
        if (gamePanel.activeSelf && !SpawnerScript.isPlay)
        {
            // overClip plays only when _clipIndex is 3, and the reset to 0 keeps it from
            // replaying.
            if (ElementScript._clipIndex == 3)
            {
                source.PlayOneShot(overClip);
                ElementScript._clipIndex = 0;
            }

            panelActivator(false, false, false, true);
            GetComponent<SpriteRenderer>().sprite = overSprite;
            highScore.text = PlayerPrefs.GetInt("HighScore").ToString();
            nowScore.text = ElementScript.skor.ToString();
            cameraAnim.Play("gameover");

            newBestScore();
        }
    }
    //Oyun terkar başlatıldığında
    public void RestartGame()
    {
        // The counter cycles 1, 2, 0, because the third restart wraps it back to 0.
        overCounter++;
        if (overCounter == 3)
        {
            overCounter = 0;
        }
        if (overPanel.activeSelf)
        {
            source.PlayOneShot(resClip);
        }
        nowScore.text = "0";
        ElementScript.movSpeed = 1.5f;
        score.text = "0";
        StartGame();
    }
    //Sesi aç / kapat
    public void Mute()
    {
        // The sprite shown on the button is the mute state, and isMute is public static so other
        // classes can read it.
        if (mute.GetComponent<Image>().sprite == muteOn) //Sesli modda çalıştırılırsa 
        {
            source.mute = true;
            isMute = true;
            mute.GetComponent<Image>().sprite = muteOff;
        }
        else // Sessiz modda çalıştırılırsa
        {
            source.mute = false;
            isMute = false;
            mute.GetComponent<Image>().sprite = muteOn;
        }
    }
    //Menünün ilk girişinde joystiğin nasıl olduğunu gösteren görseli kapatır
    public void HowTo()
    {
        howTo.SetActive(false);
        barmah.SetActive(true);
    }
    //Can dolu ise onu boş yapmak için
    void canBarı()
    {
        if (ElementScript.hak == 3)
        {
            return;
        }
        // hak is the number of lives left, so raw[hak] is the slot of the last life lost; for
        // example, hak 2 turns raw[2] into the empty icon.
        raw[ElementScript.hak].GetComponent<RawImage>().texture = can2;
    }
    //Can barının resmini ilk durumu gibi ayarlamak için
    public void healthRestart()
    {
        // The first three slots go back to the full icon.
        for (int h = 0; h < 3; h++)
        {
            raw[h].GetComponent<RawImage>().texture = can1;
            nowScore.text = "0";
        }
    }
    //Eğer yeni bir skor elde edilirse ekrana yaz
    void newBestScore()
    {
        if (ElementScript.isHighScore == true)
            bestScore.SetActive(true);
    }
    //Panel aktivatörü
    void panelActivator(bool menu, bool game, bool pause, bool gameOver)
    {
        // All four panels are set on every call; pausing passes true for both game and pause, so
        // the game panel stays up under the pause panel.
        menuPanel.SetActive(menu);
        gamePanel.SetActive(game);
        pausePanel.SetActive(pause);
        overPanel.SetActive(gameOver);
    }
}
