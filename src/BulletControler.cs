/*
 * Moves a fired bullet along its own right axis and plays the fire sound from the shared
 * SoundControler when it starts. When it touches a tagged trigger, it plays a hit sound, spawns an
 * effect prefab, and removes itself and sometimes the object it hit.
 */
using UnityEngine;

public class BulletControler : Singleton<BulletControler>
{
    public GameObject bulletBox;
    public GameObject effectTnt;
    public bool isDesTroy;
    // Start is called before the first frame update
    void Start()
    {
        SoundControler.Instance.adSource.PlayOneShot(SoundControler.Instance.clipFire);
    }

    // Update is called once per frame
    void Update()
    {
        // Translate uses local space. At 100 units per second the bullet covers about 80 units in
        // 0.8 seconds.
        this.transform.Translate(Vector3.right * 100 * Time.deltaTime);
        Destroy(gameObject, 0.8f);
    }
    void OnTriggerEnter2D(Collider2D col)
    {
        // Any of these five tags stops the bullet, plays the box sound and spawns bulletBox where
        // the bullet was.
        if (col.gameObject.tag == "ground" || col.gameObject.tag == "bulk" || col.gameObject.tag == "box" || col.gameObject.tag == "stone" || col.gameObject.tag == "car")
        {
            SoundControler.Instance.adSource.PlayOneShot(SoundControler.Instance.clipBox);
            Instantiate(bulletBox, this.transform.position, this.transform.rotation);
            Destroy(this.gameObject);
        }
        // A bomb is removed together with the bullet, and effectTnt spawns in their place.
        if (col.gameObject.tag == "bomb")
        {
            SoundControler.Instance.adSource.PlayOneShot(SoundControler.Instance.clipBomb);
            Instantiate(effectTnt, this.transform.position, this.transform.rotation);
            Destroy(this.gameObject);
            Destroy(col.gameObject);
        }
        // A box is removed on every hit, so it passes through both this block and the first one.
        if (col.gameObject.tag == "box")
        {
            Destroy(col.gameObject);
        }
        // A stone is removed only when isDesTroy is set; for a box this repeats the destroy above.
        if(col.gameObject.tag == "box" || col.gameObject.tag == "stone"){
            if(isDesTroy){
                Destroy(col.gameObject);
            }
            
        }
    }
}
