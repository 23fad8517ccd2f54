/*
 * Makes an enemy stickman react to triggers by tag. A "holedie" trigger destroys it with a random
 * cry, and "bulk" knocks its parts away. "bullet1" lowers health by the gun's damage, while a
 * "Player" trigger lowers health by 10 and adds score; at zero health that branch counts the kill,
 * pays score and coins, and destroys the enemy. Bullet and player hits raise the static CountHit,
 * kills raise CountDie, and PlayerControler2 reads both for the win bonus. ShowBone runs alongside
 * each hit as a short flash of the bone sprites.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

public class StickmanEnermies : Singleton<StickmanEnermies> {
    public GameObject effectBlood;
    public GameObject[] boneStickMan;
    public int health = 100;
    /// <summary>
    /// Static counters are shared by all enemies and read by the win screen; GameControlerKiller
    /// starts them afresh with each level.
    /// </summary>
    public static int CountHit=0;
    public static int CountDie;
    public bool isSwing;
    public GameObject DesBone;
    public GameObject[] stickmanener;
    public GameObject exploseBlood;
    void Start()
    {
        // Bones stay hidden until a hit makes ShowBone reveal them.
        for (int i = 0; i < boneStickMan.Length; i++)
        {
            boneStickMan[i].SetActive(false);
        }
        if(isSwing==false)
        {
            // Only swinging enemies keep DesBone; the hit branches touch it only when isSwing is
            // true.
            DesBone = null;
        }
    }

    void Update () {
       

    }
    /// <summary>
    /// Shows the bones, tints them red, then white, then hides them, 0.2 seconds apart, so the
    /// flash lasts about 0.6 seconds.
    /// </summary>
    IEnumerator ShowBone()
    {
        for (int i = 0; i < boneStickMan.Length; i++)
        {
            boneStickMan[i].SetActive(true);

        }
        yield return new WaitForSeconds(0.2f);
        for (int i = 0; i < boneStickMan.Length; i++)
        {
            boneStickMan[i].GetComponent<SpriteRenderer>().color = Color.red;

        }
        yield return new WaitForSeconds(0.2f);
        for (int i = 0; i < boneStickMan.Length; i++)
        {
            boneStickMan[i].GetComponent<SpriteRenderer>().color = Color.white;

        }
        yield return new WaitForSeconds(0.2f);
        for (int i = 0; i < boneStickMan.Length; i++)
        {
            boneStickMan[i].SetActive(false);

        }
    }
    void OnTriggerEnter2D(Collider2D col)
    {
        if(col.GetComponent<Collider2D>().gameObject.tag=="holedie")
        {
            // Integer Random.Range(0, 9) picks clips 0 to 8, leaving index 9 for the death cry
            // below, so clipDieEnermies needs at least ten clips.
            int soundIndex = Random.Range(0, 9);
            SoundControler.Instance.adSource.PlayOneShot(SoundControler.Instance.clipDieEnermies[soundIndex]);
            Destroy(this.gameObject);
        }
        //Hit Bullk Animation check to fly
        if (col.GetComponent<Collider2D>().gameObject.tag=="bulk")
        {
            StartCoroutine(ShowBone());
            for (int i = 0; i < stickmanener.Length; i++)
            {
                // Switching the parts to Dynamic lets physics move them, which the push on the
                // next line needs.
                stickmanener[i].GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
                stickmanener[i].GetComponent<Rigidbody2D>().AddForce(new Vector2(500, 10));
            }
            GameObject effect = Instantiate(effectBlood, transform.position, transform.rotation);
            GameObject explose = Instantiate(exploseBlood, transform.position, transform.rotation);
            Destroy(effect, 2);
            Destroy(explose, 2);
        }

        //Checks collisions on player body by Gun
        if (col.GetComponent<Collider2D>().gameObject.tag.Equals("bullet1"))
        {
            SoundControler.Instance.adSource.PlayOneShot(SoundControler.Instance.clipBox);
            Instantiate(BulletControler.Instance.bulletBox, transform.position, transform.rotation);
            if (isSwing == true)
            {
                // A swinging enemy also hides DesBone on every bullet hit.
                DesBone.SetActive(false);
            }
            Destroy(col.gameObject);
            CountHit++;
            int soundIndex = Random.Range(0, 9);
            SoundControler.Instance.adSource.PlayOneShot(SoundControler.Instance.clipDieEnermies[soundIndex]);
           
            // Health is lowered here, but the death check, score and coins are handled only in the
            // Player branch below.
            health = health - GunControler.Instance.damage;
            StartCoroutine(ShowBone());
            for (int i = 0; i < stickmanener.Length; i++)
            {
                stickmanener[i].GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
                // Each bullet hit pushes every part with a force of 100,000 along x and turns it a
                // further 30 degrees.
                stickmanener[i].GetComponent<Rigidbody2D>().AddForce(new Vector2(1000 * 100, 0));
                stickmanener[i].transform.Rotate(new Vector3(0, 0, 30));
            }
           
            GameObject effect = Instantiate(effectBlood, transform.position, transform.rotation);
            GameObject exploseblood = Instantiate(exploseBlood, transform.position, transform.rotation);
            Destroy(effect,2);
            Destroy(exploseblood, 2);

        }
        //Checks collisions by Car Swing
        if (col.GetComponent<Collider2D>().gameObject.tag.Equals("Player"))
        {
            CountHit++;
            int soundIndex = Random.Range(0, 9);
            // A swinging enemy sets only its own body to Dynamic; otherwise every part in
            // stickmanener is released as well.
            if (isSwing == true)
            {
                health = health - 10;
                SoundControler.Instance.adSource.PlayOneShot(SoundControler.Instance.clipDieEnermies[soundIndex]);
                DesBone.SetActive(false);
                StartCoroutine(ShowBone());
                gameObject.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
                GameObject effect = Instantiate(effectBlood, transform.position, transform.rotation);
                GameObject explose = Instantiate(exploseBlood, transform.position, transform.rotation);
                Destroy(effect, 2);
                Destroy(explose, 2);

            }
            else
            {
                health = health - 10;
                SoundControler.Instance.adSource.PlayOneShot(SoundControler.Instance.clipDieEnermies[soundIndex]);
                for (int i = 0; i < stickmanener.Length; i++)
                {
                    stickmanener[i].GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;                
                }                
                StartCoroutine(ShowBone());
                gameObject.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
                
                GameObject effect = Instantiate(effectBlood, transform.position, transform.rotation);
                GameObject explose = Instantiate(exploseBlood, transform.position, transform.rotation);
                Destroy(effect, 2);
                Destroy(explose, 2);
            }
            // Each player hit adds 5 to the stored "Scorekill", and a kill adds 10 more. From 100
            // health with no bullet damage, the tenth hit kills, giving 10 × 5 + 10 = 60 points.
            GameControlerKiller.Instance.Score = PlayerPrefs.GetInt("Scorekill") + 5;
            PlayerPrefs.SetInt("Scorekill", GameControlerKiller.Instance.Score);
            GameControlerKiller.Instance.lbScoreMenu.text = string.Empty + PlayerPrefs.GetInt("Scorekill");
            if (health<=0)
            {
                CountDie++;
                SoundControler.Instance.adSource.PlayOneShot(SoundControler.Instance.clipDieEnermies[9]);
                GameControlerKiller.Instance.Score = PlayerPrefs.GetInt("Scorekill") + 10;
                PlayerPrefs.SetInt("Scorekill", GameControlerKiller.Instance.Score);
                GameControlerKiller.Instance.lbScoreMenu.text = string.Empty + PlayerPrefs.GetInt("Scorekill");
                // Kill coins, 5 each, go to "Coin" only outside the bonus game.
                if(GameControlerKiller.Instance.isBonusGame==false)
                {
                    GameControlerKiller.Instance.Coins = PlayerPrefs.GetInt("Coin") + 5;
                    PlayerPrefs.SetInt("Coin", GameControlerKiller.Instance.Coins);
                    GameControlerKiller.Instance.lbCoinsMenu.text = string.Empty + PlayerPrefs.GetInt("Coin");
                }
              
                GameObject effect = Instantiate(effectBlood, transform.position, transform.rotation);
                GameObject explose = Instantiate(exploseBlood, transform.position, transform.rotation);
                Destroy(effect, 2);
                Destroy(explose, 2);
                // The effects are separate objects with their own 2-second timers, so destroying
                // the enemy does not cut them short.
                Destroy(gameObject);
            }
        }
    }
}
