/*
 * Holds the shared audio sources and clips reached through Instance: adSource plays one-shot
 * effects, and SoundGas is started and stopped from the player's drive input.
 */
using UnityEngine;

public class SoundControler : Singleton<SoundControler> {

    public AudioSource adSource;
    public AudioSource SoundGas;
    public AudioClip clipStone;
    public AudioClip clipBox;
    public AudioClip clipCarHit;
    public AudioClip clipBulk;
    public AudioClip clipContainer;
    public AudioClip clipWin;
    public AudioClip clipGas;
    public AudioClip clipButton;
    public AudioClip[] clipDieEnermies;
    public AudioClip clipFire;
    public AudioClip clipBomb;
    public AudioClip clipCoin;
}
