/*
 * Fires automatically. Each frame the frameFire timer counts down by scaled delta time, and when
 * it reaches 0 a muzzle effect and a bullet spawn at posBullet and the timer resets to countFrame.
 * The timer stops while headhuman.isPlayerDie is set or while time is paused.
 */
using UnityEngine;

public class GunControler : Singleton<GunControler>
{
    public Transform posBullet;
    public GameObject Bullet;
    public GameObject effectFire;
    public float frameFire;
    public int damage;
    public float countFrame = 2;
    // Start is called before the first frame update
    void Start()
    {
        frameFire = countFrame;
    }

    // Update is called once per frame
    void Update()
    {
        Fire();
        
    }
    private void Fire()
    {
        if (!headhuman.isPlayerDie)
        {
            frameFire -= Time.deltaTime;
            if (frameFire <= 0)
            {
                Instantiate(effectFire, posBullet.transform.position, transform.rotation);
                Instantiate(Bullet, posBullet.transform.position, transform.rotation);
                frameFire = countFrame;
            }
        }
    }
}
