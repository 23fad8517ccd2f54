/*
 * Drives the player vehicle and settles its collisions. Each frame Update samples the speed, calls
 * Move to set the motor on every WheelJoint2D from the arrow keys or the ETCInput "gas" and
 * "brake" buttons, and starts or stops SoundControler's engine sound. OnTriggerEnter2D sorts
 * triggers by tag. Coins add to PlayerPrefs "Coin", the flag adds to "Scorekill" and starts a win
 * coroutine, and "holedie" or enough bombs start the death coroutine. The win coroutines freeze
 * time, fill GameControlerKiller's labels, add a coin bonus built from StickmanEnermies' static
 * hit and kill counters plus coinsCount, and call AllInOne's submitScore.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerControler2 : Singleton<PlayerControler2> {

    public WheelJoint2D[] WheelPlayer;
    public HingeJoint2D[] hingPlayer;

    /// <summary>
    /// Motor speed that grows by one per frame while a drive input is held and drops back to 2000
    /// on release, so acceleration ramps up. After 60 held frames the motor runs at 2060.
    /// </summary>
    int icount = 2000;
    public Rigidbody2D rb;
    public float velocity;

    Transform setPositionObject;
    /// <summary>
    /// Coin value picked up this run: 2 per "coin" and 1 per "coin1". It feeds the end-of-level
    /// bonus and the coin label on the win panel.
    /// </summary>
    public int coinsCount;
    public AudioSource SoundPlayer;
    /// <summary>
    /// True while either drive input is held, brake included; Update uses it to keep the engine
    /// sound playing.
    /// </summary>
    public bool checkGas;
    /// <summary>
    /// Health lost to bombs at 20 per hit; its starting value comes from the inspector.
    /// </summary>
    public int bloodPlayer;
    public GameObject effectBomb;

    int countObject=1;

    void Awake()
    {
                  
    }

    // Use this for initialization
    void Start () {
        rb = GetComponent<Rigidbody2D>();
        // A stored "music" of 1 mutes everything by pausing the AudioListener and zeroing its
        // volume. Any other value, including the 0 that GetInt returns for an unset key, turns
        // sound on.
        if (PlayerPrefs.GetInt("music") == 1)
        {
            AudioListener.pause = true;
            AudioListener.volume = 0;
        }
        else
        {
            AudioListener.pause = false;
            AudioListener.volume = 1;
        }
    }
	
	// Update is called once per frame
	void Update () {
        // Magnitude is never negative, so velocity reports the speed only from 5 up: 3.2 gives 0
        // and 7.5 gives 7.5.
        float speed = rb.velocity.magnitude;
        if (Mathf.Abs(speed) >= 5)
        {
            velocity = speed;
        }
        else
        {
            velocity = 0;
        }
        Move();
        if (checkGas == true)
        {
            // The isPlaying check keeps the engine sound from restarting every frame while the
            // input is held.
            if (PlayerPrefs.GetInt("music") != 1 && !SoundControler.Instance.SoundGas.isPlaying)
            {
                SoundControler.Instance.SoundGas.Play();
            }            
        }
        else
        {
            if (PlayerPrefs.GetInt("music") != 1)
            {
                SoundControler.Instance.SoundGas.Stop();
            }
           
        } 

    }
    public void Move()
    {            
        // Left arrow or "gas" drives with a positive motor speed, and right arrow or "brake"
        // drives with the same speed negated; both use 600000 torque. Switching straight from one
        // to the other keeps the ramped icount.
        if (Input.GetKey(KeyCode.LeftArrow) || ETCInput.GetButton("gas"))
        {
            checkGas = true;

            icount++;
            SetSpeedPlayer(icount, 600000);

        }
        else if (Input.GetKey(KeyCode.RightArrow) || ETCInput.GetButton("brake"))
        {
            checkGas = true;   
            icount++;
            SetSpeedPlayer(-icount, 600000);

        }
        else
        {
            checkGas = false;
            icount = 2000;          
            // With no input the motor is set to speed 0 with a lower torque of 10000, so the
            // wheels are pulled towards standing still rather than rolling free.
            SetSpeedPlayer(0.0f, 10000);
        }

    }

    /// <summary>
    /// Disables every hinge and wheel joint so the car's bodies are no longer held together, then
    /// zeroes the motor speed.
    /// </summary>
    void DestroyCar()
    {
        for (int i = 0; i < hingPlayer.Length; i++)
        {
            hingPlayer[i].enabled = false;
        }
        for (int a = 0; a < WheelPlayer.Length; a++)
        {
            WheelPlayer[a].enabled = false;

        }
        SetSpeedPlayer(0.0f, 10000000);
    }

    public void SetSpeedPlayer(float motorSpeed, float motorTorque)
    {
        // JointMotor2D is a struct, so each wheel is given its own copy of the same speed and
        // torque. An empty WheelPlayer array leaves the car unpowered.
        JointMotor2D newMotor = new JointMotor2D { motorSpeed = motorSpeed, maxMotorTorque = motorTorque };
        for (int i = 0; i < WheelPlayer.Length; i++)
        {
            WheelPlayer[i].motor = newMotor;
        }
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        //Collision Item Livel Design
        if (other.GetComponent<Collider2D>().gameObject.tag.Equals("flag"))
        {
            if (PlayerPrefs.GetInt("music") != 1)
            {
                SoundControler.Instance.adSource.PlayOneShot(SoundControler.Instance.clipWin);
            }            
            if (GameControlerKiller.Instance.isBonusGame == true)
            {  
                // The flag awards 50 on top of the stored "Scorekill", and the win coroutine adds
                // 1 more after a second: 120 becomes 170, then 171.
                GameControlerKiller.Instance.Score = PlayerPrefs.GetInt("Scorekill") + 50;
                PlayerPrefs.SetInt("Scorekill", GameControlerKiller.Instance.Score);
                // Turning the flag's collider off stops a second trigger from awarding the score
                // again and starting another win coroutine.
                other.GetComponent<Collider2D>().enabled = false;
                StartCoroutine(WaitWinBonusGame());
            }
            else
            {                              
                GameControlerKiller.Instance.Score = PlayerPrefs.GetInt("Scorekill")+50;
                PlayerPrefs.SetInt("Scorekill", GameControlerKiller.Instance.Score);
                other.GetComponent<Collider2D>().enabled = false;
                StartCoroutine(waitWinGame());
            }
        }
        //Code Check coin and score
        if (other.GetComponent<Collider2D>().gameObject.tag.Equals("coin"))
        {
            coinsCount = coinsCount + 2;
            SoundControler.Instance.adSource.PlayOneShot(SoundControler.Instance.clipCoin);
            // Stored coins rise by 10 per "coin" and 5 per "coin1", five times the coinsCount
            // step. The object is destroyed so it can be collected once.
            GameControlerKiller.Instance.Coins = PlayerPrefs.GetInt("Coin") + 10;
            PlayerPrefs.SetInt("Coin", GameControlerKiller.Instance.Coins);
            GameControlerKiller.Instance.lbCoinsMenu.text = PlayerPrefs.GetInt("Coin").ToString();
            Destroy(other.gameObject);
        }
        if (other.GetComponent<Collider2D>().gameObject.tag.Equals("coin1"))
        {
            coinsCount = coinsCount + 1;
            SoundControler.Instance.adSource.PlayOneShot(SoundControler.Instance.clipCoin);
            GameControlerKiller.Instance.Coins = PlayerPrefs.GetInt("Coin") + 5;
            PlayerPrefs.SetInt("Coin", GameControlerKiller.Instance.Coins);
           
            GameControlerKiller.Instance.lbCoinsMenu.text = PlayerPrefs.GetInt("Coin").ToString();
            Destroy(other.gameObject);
        }

        //For Music Play of gameplay sound of people enermies
        if (other.GetComponent<Collider2D>().gameObject.tag.Equals("box"))
        {
            if (PlayerPrefs.GetInt("music") != 1)
            {
                SoundControler.Instance.adSource.PlayOneShot(SoundControler.Instance.clipBox);
            }            
        }
        if (other.GetComponent<Collider2D>().gameObject.tag.Equals("bulk"))
        {
            if (PlayerPrefs.GetInt("music") != 1)
            {
                SoundControler.Instance.adSource.PlayOneShot(SoundControler.Instance.clipBulk);
            }
        }
        if (other.GetComponent<Collider2D>().gameObject.tag.Equals("car"))
        {
            if (PlayerPrefs.GetInt("music") != 1)
            {
                SoundControler.Instance.adSource.PlayOneShot(SoundControler.Instance.clipCarHit);
            }
        }
        if (other.GetComponent<Collider2D>().gameObject.tag.Equals("container") || (other.GetComponent<Collider2D>().gameObject.tag.Equals("house")))
        {
            if (PlayerPrefs.GetInt("music") != 1)
            {
                SoundControler.Instance.adSource.PlayOneShot(SoundControler.Instance.clipContainer);
            }
        }
        if (other.GetComponent<Collider2D>().gameObject.tag.Equals("stone"))
        {
            if (PlayerPrefs.GetInt("music") != 1)
            {
                SoundControler.Instance.adSource.PlayOneShot(SoundControler.Instance.clipStone);
            }
        }

        //Player Die When Hole Collision
        if (other.GetComponent<Collider2D>().gameObject.tag.Equals("holedie"))
        {            
            // The death flag and sound go through headhuman; the game-over panel appears one
            // second later.
            headhuman.isPlayerDie = true;
            headhuman.Instance.adPlay.Play();
            StartCoroutine(WaitDie());            
        }
        //Function Bom
        if (other.GetComponent<Collider2D>().gameObject.tag.Equals("bomb"))
        {
            SoundControler.Instance.adSource.PlayOneShot(SoundControler.Instance.clipBomb);
            Destroy(other.gameObject);
            // Pushes the car with a force of -40,000,000 along x, that is, towards the left.
            rb.AddForce(new Vector2(-400000.0f*100, 0));
            bloodPlayer = bloodPlayer - 20;
            GameObject effect = Instantiate(effectBomb, other.transform.position, transform.rotation);
            Destroy(effect, 0.2f);
            // With bloodPlayer at 50, the third bomb takes it to -10, which is clamped to 0. That
            // starts the same death sequence as a hole, plus a blood effect taken from
            // StickmanEnermies.
            if (bloodPlayer <= 0)
            {
                headhuman.isPlayerDie = true;               
                GameObject effect1 = Instantiate(effectBomb, transform.position, transform.rotation);
                Destroy(effect1, 0.2f);
                bloodPlayer = 0;
                GameObject bloodeffect = Instantiate(StickmanEnermies.Instance.effectBlood, transform.position, transform.rotation);
                Destroy(bloodeffect, 2);
                headhuman.Instance.adPlay.Play();
                StartCoroutine(WaitDie());
              
            }
        }
      
    }

    IEnumerator WaitDie()
    {             
        // WaitForSeconds runs on scaled time, so the panel appears after one second of game time.
        yield return new WaitForSeconds(1.0f);       
        GameControlerKiller.Instance.panelOver.SetActive(true);        
    }

    IEnumerator waitWinGame()
    {
        yield return new WaitForSeconds(1.0f);
        // Time is frozen only after the wait. With timeScale already at 0, WaitForSeconds would
        // never finish.
        Time.timeScale = 0;
        GameControlerKiller.Instance.Score = PlayerPrefs.GetInt("Scorekill") +1;
        PlayerPrefs.SetInt("Scorekill", GameControlerKiller.Instance.Score);
        GameControlerKiller.Instance.lbScoreMenu.text = string.Empty + PlayerPrefs.GetInt("Scorekill");
        GameControlerKiller.Instance.lbScoreWinGame.text = string.Empty + PlayerPrefs.GetInt("Scorekill");
        GameControlerKiller.Instance.lbCoinCollect.text = string.Empty + coinsCount;
        GameControlerKiller.Instance.lbHitBody.text = string.Empty + StickmanEnermies.CountHit;
        GameControlerKiller.Instance.lbKill.text = string.Empty + StickmanEnermies.CountDie;
        // The normal-level bonus counts hits, kills, coinsCount and a flat 100. For example, 4
        // hits, 2 kills and a coinsCount of 6 add 112 to "Coin".
        GameControlerKiller.Instance.CoinBonus = StickmanEnermies.CountHit + StickmanEnermies.CountDie + coinsCount+100;
        GameControlerKiller.Instance.lbCoinBonus.text = string.Empty + GameControlerKiller.Instance.CoinBonus;
        int saveCoins = PlayerPrefs.GetInt("Coin") + GameControlerKiller.Instance.CoinBonus;
        PlayerPrefs.SetInt("Coin", saveCoins);
        GameControlerKiller.Instance.lbCoinsMenu.text = PlayerPrefs.GetInt("Coin").ToString();
        GameControlerKiller.Instance.PanelgameWin.SetActive(true);


        // After the win panel is shown, the score is passed on through AllInOne's submitScore.
        AllInOne.Instance.submitScore();

    }

    IEnumerator WaitWinBonusGame()
    {
        yield return new WaitForSeconds(1.0f);
        Time.timeScale = 0;
        GameControlerKiller.Instance.Score = PlayerPrefs.GetInt("Scorekill") + 1;
        PlayerPrefs.SetInt("Scorekill", GameControlerKiller.Instance.Score);
        GameControlerKiller.Instance.lbScoreMenu.text = string.Empty + PlayerPrefs.GetInt("Scorekill");
        GameControlerKiller.Instance.lbScoreWinGame.text = string.Empty + PlayerPrefs.GetInt("Scorekill");
        GameControlerKiller.Instance.lbCoinCollect.text = string.Empty + coinsCount;
        GameControlerKiller.Instance.lbHitBody.text = string.Empty + StickmanEnermies.CountHit;
        GameControlerKiller.Instance.lbKill.text = string.Empty + StickmanEnermies.CountDie;
        // In a bonus game the bonus is only kills plus coinsCount, with no hit count and no flat
        // 100: 2 kills and 6 give 8.
        GameControlerKiller.Instance.CoinBonus = StickmanEnermies.CountDie + coinsCount;
        GameControlerKiller.Instance.lbCoinBonus.text = string.Empty + GameControlerKiller.Instance.CoinBonus;
        int saveCoins = PlayerPrefs.GetInt("Coin") + GameControlerKiller.Instance.CoinBonus;
        PlayerPrefs.SetInt("Coin", saveCoins);
        GameControlerKiller.Instance.lbCoinsMenu.text = PlayerPrefs.GetInt("Coin").ToString();
        GameControlerKiller.Instance.PanelgameWin.SetActive(true);


        AllInOne.Instance.submitScore();
    }

   

}
