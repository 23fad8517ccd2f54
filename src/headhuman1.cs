/*
 * Handles the same head hits against tagged hazards as headhuman, but leaves isPlayerDie
 * untouched. It plays a sound, disables its collider, spawns blood that lasts 3 seconds, and one
 * second later freezes the game and shows GameControlerKiller's game-over panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class headhuman1 : MonoBehaviour
{
    public GameObject blood;
    public CircleCollider2D cicleCheck;
    public AudioSource adPlay;
    
    void Start()
    {
    }
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "car" || col.gameObject.tag == "house" || col.gameObject.tag == "container" || col.gameObject.tag == "box" || col.gameObject.tag == "bulk" || col.gameObject.tag == "stone" || col.gameObject.tag == "ground")
        {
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
        // Time stays frozen until one of GameControlerKiller's button handlers sets timeScale back
        // to 1.
        Time.timeScale = 0;
        GameControlerKiller.Instance.panelOver.SetActive(true);
    }
}
