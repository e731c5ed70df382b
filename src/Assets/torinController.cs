/*
 * Makes the object jump: pressing Space or calling PushButton sets its velocity straight up at 10,
 * replacing any fall speed; only the key path plays the jump clip.
 */
using UnityEngine;

public class torinController : MonoBehaviour
{
    public AudioClip jump;
    private AudioSource audioSource;
    Rigidbody2D rb2D;

    void Start()
    {  
        rb2D = GetComponent<Rigidbody2D>();
        audioSource = GetComponent<AudioSource>();
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space))
        {
            //上方向に引っ張る処理
            rb2D.velocity = new Vector3(0, 10, 0);
            audioSource.PlayOneShot(jump);


        }
    }
    //ボタンを押すと
    public void PushButton()
    {
        rb2D.velocity = new Vector3(0, 10f, 0);
    }
}
