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
        SceneManager.LoadScene("SampleScene");
        audioSource.PlayOneShot(jump);

    }
}
