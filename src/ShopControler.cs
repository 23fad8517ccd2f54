using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// VIP car shop: the chosen car goes to the killer mode's level select or to a random bonus race.
/// </summary>
public class ShopControler : MonoBehaviour
{
    public static int sendIdPlayer;

    public void btnSelectCar(int id)
    {
        sendIdPlayer = id;
        if (Menucontroler.idKillerMode == 1)
        {
            SceneManager.LoadScene("levelselect");
        }
        else
        {
            // The integer Random.Range excludes its maximum, so this picks race1 to race18.
            int iRandomMapgame = Random.Range(1, 19);
            SceneManager.LoadScene("race" + iRandomMapgame);
        }
    }
}
