/*
 * Moves a falling element down each frame while SpawnerScript.isPlay is set. Falling below -5
 * costs one static life from hak and sends the element back to its start, and losing the last life
 * ends play. A tap during unpaused play scores a point.
 */
using UnityEngine;
using UnityEngine.UI;

public class ElementScript : MonoBehaviour
{
    public static float movSpeed = 1.5f;
    public static int skor = 0;
    public static int hak = 3;
    public static bool isHighScore = false;
    public static int _clipIndex = 0;
    public Text score;
    Vector3 startPosition;

    //Elemanın başladığı yeri hatırla
    void Start()
    {
        startPosition = transform.position;
    }

    //Düşer; kaçırılırsa bir can gider, son canda oyun biter
    void Update()
    {
        if (!SpawnerScript.isPlay)
        {
            return;
        }
        // The fall is scaled by deltaTime, so a zero timeScale halts it.
        transform.Translate(0, -movSpeed * Time.deltaTime, 0);
        if (transform.position.y < -5)
        {
            hak--;
            transform.position = startPosition;
            // Play ends only when the decrement lands exactly on zero; _clipIndex is set to 3 at
            // that moment.
            if (hak == 0)
            {
                _clipIndex = 3;
                SpawnerScript.isPlay = false;
            }
        }
    }

    //Elemana dokunulunca bir puan
    void OnMouseDown()
    {
        if (!SpawnerScript.isPlay || Time.timeScale == 0)
        {
            return;
        }
        skor++;
        score.text = skor.ToString();
        // GetInt gives 0 for a missing key, so the first point ever scored sets a record.
        if (skor > PlayerPrefs.GetInt("HighScore"))
        {
            PlayerPrefs.SetInt("HighScore", skor);
            isHighScore = true;
        }
        transform.position = startPosition;
    }
}
