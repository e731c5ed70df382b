using UnityEngine;



public class fieldgenerator : MonoBehaviour
{
    [SerializeField]
    field fieldPrefab;

    /// <summary>
    /// Every 2 seconds; leftover time is dropped, so a tick at 2.03 resets to 0, not 0.03.
    /// </summary>
    private float spawnTime = 2f;
    

    // タイマー
    private float waitTimer;


    // Start is called before the first frame update
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        waitTimer += Time.deltaTime;

        if (waitTimer >= spawnTime)
        {
            waitTimer = 0;
            Spawn();
        }


    }

    void Spawn()
    {
        Instantiate(fieldPrefab, this.transform.position, Quaternion.identity);
    }
}
