using UnityEngine;
using UnityEngine.SceneManagement;

public class button : MonoBehaviour
{
    public AudioClip jump;
    private AudioSource audioSource;

    // Start is called before the first frame update
    void Start()
    {
        audioSource = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void SwitchScene()
    {
        // jump must be assigned and an AudioSource present; its length sets the load delay.
        audioSource.PlayOneShot(jump);
        Invoke(nameof(LoadSampleScene), jump.length);

    }

    // After the sound has played: the scene change destroys the audio source.
    void LoadSampleScene()
    {
        SceneManager.LoadScene("SampleScene");
    }
}
