/*
 * Looks up the object's Rigidbody2D once at start and keeps it in a field.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class JumpButton : MonoBehaviour
{   
    Rigidbody2D rb2D;
    

private void Start()
    {
        //rb2Dと言う変数にRigidbody2Dを代入してます
        rb2D = GetComponent<Rigidbody2D>();
    }

    void Update()
    {
       
        
    }

  
    
}
