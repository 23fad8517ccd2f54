/*
 * Keeps one music holder across scene loads. The first instance is stored in Instance and survives
 * loading, and any later copy destroys its own game object.
 */
using UnityEngine;
public class SoundManager : MonoBehaviour
{
    public static SoundManager Instance;

    public AudioSource adMusic ;
    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(this.gameObject);
        }
        else
        {
            if (Instance != this)
            {
                Destroy(this.gameObject);

            }
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

}
