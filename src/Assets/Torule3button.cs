using UnityEngine;
using UnityEngine.SceneManagement;

public class Torule3button : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    public void SwitchScene()
    {
        // This name must match a case in Program.Build; any other name gives an empty scene.
        SceneManager.LoadScene("rule3");

    }
}
