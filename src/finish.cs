/*
 * Logs a win message when a collider tagged flag enters this trigger.
 */
using UnityEngine;

public class finish : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "flag")
        {
            Debug.Log("Game Win");
        }
    }
}
