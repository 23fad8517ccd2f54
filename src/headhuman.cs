/*
 * Detects the head hitting any tagged hazard or the ground. On a hit it sets the static
 * isPlayerDie flag, which halts GunControler, then plays a sound, disables its check collider so
 * the hit registers once, and spawns blood that is destroyed after 3 seconds. One second later it
 * shows the game-over panel of GameControler when isFree is set, otherwise that of
 * GameControlerKiller.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class headhuman : Singleton<headhuman>
{
    public GameObject blood;
    public CircleCollider2D cicleCheck;
    /// <summary>
    /// Static, so it is shared by every instance and survives scene loads. GameControlerKiller
    /// clears it on Start and on its scene-changing buttons.
    /// </summary>
    public static bool isPlayerDie = false;
    public AudioSource adPlay;
    public bool isFree;
    void Start()
    {
    }
    private void OnTriggerEnter2D(Collider2D col)
    {
        if(col.gameObject.tag == "car" || col.gameObject.tag == "house" || col.gameObject.tag=="container" || col.gameObject.tag == "box" || col.gameObject.tag=="bulk" || col.gameObject.tag=="stone" || col.gameObject.tag=="ground")
        {
            isPlayerDie = true;
            Debug.Log("Fuickiohasjkjljglkjglksdlkgjlfk");
            adPlay.Play();
            cicleCheck.enabled = false;
            GameObject bl = Instantiate(blood, transform.position, transform.rotation);
            Destroy(bl, 3f);
            StartCoroutine(WaitDie());
        }
    }
    IEnumerator WaitDie()
    {
        yield return new WaitForSeconds(1f);
        if (isFree)
        {
            GameControler.Instance.panelOver.SetActive(true);
        }
        else
        {
            isPlayerDie = true;
            GameControlerKiller.Instance.panelOver.SetActive(true);
        }
    }
}
