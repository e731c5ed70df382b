using UnityEngine;
using UnityEngine.SceneManagement;

public class titleCon : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    public void SwotchScene()
    {
        // Either branch loads gamestart, so the result is the same whether Escape is down.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SceneManager.LoadScene("gamestart");
        }
        else
        {
            SceneManager.LoadScene("gamestart");
        }
    }
        
}
