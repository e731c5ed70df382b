using UnityEngine;

public class gameover : MonoBehaviour
{
    private float spantime = 10f;

  


    private float waitTimer;
    

    // Start is called before the first frame update
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        waitTimer += Time.deltaTime;

        if (waitTimer >= spantime)
        {
            // Clamped at 10 so the timer stops growing once reached.
            waitTimer = spantime;
        }
    }
}
