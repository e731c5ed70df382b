using UnityEngine;

/// <summary>
/// Subtracting Vector3.left moves it right; nothing in this class destroys it.
/// </summary>
public class timeout : MonoBehaviour
{
    /// <summary>
    /// 移動スピード
    /// </summary>
    [SerializeField]
    private float moveSpeed;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        //移動処置を記述する
        this.transform.position -= Vector3.left * moveSpeed * Time.deltaTime;

  
    }
}
