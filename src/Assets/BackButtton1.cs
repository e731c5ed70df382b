using UnityEngine;
using UnityEngine.SceneManagement;



public class BackButtton1 : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Loads role1; the name must match a scene in build settings.
    /// </summary>
    public void SwitchScene()
    {
        SceneManager.LoadScene("role1");

    }

}
