/*
 * Drives a physics car and reacts to what it touches. Each frame, Update records speed, then Move
 * reads the arrow keys or the ETCInput "gas" and "brake" buttons and writes one shared motor to
 * both wheel joints. The engine sound loops while a drive input is held and sound is on. Trigger
 * contacts with tagged objects play matching clips. Touching a "flag" starts a coroutine that,
 * after one second, freezes time, raises the stored "Score" and shows GameControler's win panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Com.LuisPedroFonseca.ProCamera2D;

public class PlayerControler : Singleton<PlayerControler>
{

    public WheelJoint2D backWheel;
    public WheelJoint2D frontWneel;
    public HingeJoint2D[] hingPlayer;
    public Rigidbody2D rb;
    public float velocity;
    Transform setPositionObject;
    public AudioSource SoundPlayer;
    public bool checkGas;

    /// <summary>
    /// Motor speed magnitude. It starts at 2000 and rises by one each frame a drive input is held,
    /// so after 60 frames of gas the motor runs at 2060. Releasing the input resets it.
    /// </summary>
    int icount = 2000;
    int countObject = 1;

    private void Awake()
    {

    }
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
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

    void Update()
    {
        float vel = rb.velocity.magnitude;
        // Speeds under 5 are reported as 0.
        if (Mathf.Abs(vel) >= 5)
        {
            velocity = vel;
        }
        else
        {
            velocity = 0;
        }
        Move();
        if (checkGas)
        {
            // Play is called only when the clip is not already playing, since calling it every
            // frame would restart the sound.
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
        // Left arrow or "gas" drives with a positive motor speed. Right arrow or "brake" drives
        // with the same magnitude negated.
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
            // With no input, the wheels are held at speed 0 by a weaker torque of 10000.
            SetSpeedPlayer(0, 10000);
        }
    }
    void DestroyCar()
    {
        // Disabling every hinge and both wheel joints lets the car's parts come apart. A
        // zero-speed motor with very large torque is then set.
        for (int i = 0; i < hingPlayer.Length; i++)
        {
            hingPlayer[i].enabled = false;
        }
        backWheel.enabled = false;
        frontWneel.enabled = false;
        SetSpeedPlayer(0, 10000000);
    }
    /// <summary>
    /// JointMotor2D is a struct, so a new one is built and assigned to each wheel joint. Both
    /// wheels always get the same speed and torque.
    /// </summary>
    public void SetSpeedPlayer(float motorSpeed, float motorTorque)
    {

        JointMotor2D motor = new JointMotor2D()
        {
            motorSpeed = motorSpeed,
            maxMotorTorque = motorTorque
        };

        backWheel.motor = motor;
        frontWneel.motor = motor;
    }
    void OnTriggerEnter2D(Collider2D other)
    {

        if (other.gameObject.tag == "flag")
        {
            if (PlayerPrefs.GetInt("music") != 1)
            {
                SoundControler.Instance.adSource.PlayOneShot(SoundControler.Instance.clipWin);
            }
            // Disabling the flag's collider stops a second overlap from starting the win coroutine
            // again.
            other.GetComponent<Collider2D>().enabled = false;
            StartCoroutine(waitWinGame());
        }
        if (other.gameObject.tag == "box")
        {
            if (PlayerPrefs.GetInt("music") != 1)
            {
                SoundControler.Instance.adSource.PlayOneShot(SoundControler.Instance.clipBox);
            }
        }
        if (other.gameObject.tag == "bulk")
        {
            if (PlayerPrefs.GetInt("music") != 1)
            {
                SoundControler.Instance.adSource.PlayOneShot(SoundControler.Instance.clipBulk);
            }
        }
        if (other.gameObject.tag == "car")
        {
            if (PlayerPrefs.GetInt("music") != 1)
            {
                SoundControler.Instance.adSource.PlayOneShot(SoundControler.Instance.clipCarHit);
            }
        }
        if (other.gameObject.tag == "container" || other.gameObject.tag == "house")
        {
            if (PlayerPrefs.GetInt("music") != 1)
            {
                SoundControler.Instance.adSource.PlayOneShot(SoundControler.Instance.clipContainer);
            }
        }
        if (other.gameObject.tag == "stone")
        {
            if (PlayerPrefs.GetInt("music") != 1)
            {
                SoundControler.Instance.adSource.PlayOneShot(SoundControler.Instance.clipStone);
            }
        }


    }
    IEnumerator waitWinGame()
    {
        // WaitForSeconds uses scaled time, so the car keeps moving for one second before timeScale
        // is set to 0.
        yield return new WaitForSeconds(1);
        Time.timeScale = 0;
        // The new score is the stored one plus one, so a stored 4 becomes 5, which is saved and
        // shown on both labels.
        GameControler.Instance.Score = PlayerPrefs.GetInt("Score") + 1;
        PlayerPrefs.SetInt("Score", GameControler.Instance.Score);
        GameControler.Instance.lbScoreMenu.text = "" + PlayerPrefs.GetInt("Score");
        GameControler.Instance.lbScoreWinGame.text = "" + PlayerPrefs.GetInt("Score");
        GameControler.Instance.PanelgameWin.SetActive(true);
        AllInOne.Instance.submitScore();
    }

}
