/*
 * Reacts to 2D collisions by the other object's name: hitting "gameover" or "timeout" stops the
 * body, plays the death clip and loads GameOver once the clip's length has passed, while hitting
 * "okura" loads gameclear at once.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class atarihantei : MonoBehaviour
{
    private float spanTime = 5f;

    public AudioClip deth;
    private AudioSource audioSource;

    Rigidbody2D rb2D;
    float waitTime;


    void Start()
    {
        //rb2Dと言う変数にRigidbody2Dを代入してます
        rb2D = GetComponent<Rigidbody2D>();
        audioSource = GetComponent<AudioSource>();
    }
    void Update()
    {

    }

    private void OnCollisionEnter2D(Collision2D other)
    {
        Debug.Log("当たってる");
        if (other.gameObject.name == "gameover")
        {
            audioSource.PlayOneShot(deth);
            rb2D.velocity = new Vector3(0f, 0f, 0f);
            // The delay equals the clip length, and each matching hit schedules its own call, so
            // repeated contacts queue several loads.
            Invoke(nameof(GameOver), deth.length);
        }
        else if (other.gameObject.name == "timeout")
        {
            audioSource.PlayOneShot(deth);
            rb2D.velocity = new Vector3(0f, 0f, 0f);
            Invoke(nameof(GameOver), deth.length);
        }
        else if (other.gameObject.name == "okura")
        {
            SceneManager.LoadScene("gameclear");
        }

    }

    // After the death sound has played: the scene change destroys the audio source.
    void GameOver()
    {
        SceneManager.LoadScene("GameOver");
    }

}
