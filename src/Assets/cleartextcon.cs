using UnityEngine;

public class cleartextcon : MonoBehaviour
{

    [SerializeField]
    private float moveSpeed;

    private float Right = 720f;


    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Subtracting Vector3.left moves right; once x reaches 720 the object destroys itself.
        this.transform.position -= Vector3.left * moveSpeed * Time.deltaTime;


        if (this.transform.position.x >= Right)
        {
            Destroy(this.gameObject);
        }

    }
}
