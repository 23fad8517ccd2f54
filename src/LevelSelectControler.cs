using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Killer mode's map choice.
/// </summary>
public class LevelSelectControler : MonoBehaviour
{
    public static int sentIdMapGame;

    public void btnSelectMap(int id)
    {
        sentIdMapGame = id;
        SceneManager.LoadScene("map" + id);
    }
}
