/*
 * Each physics step nudges three track volumes toward the current era's track, so changing era
 * cross-fades the music gradually. At a speed of 0.25, a track climbs from silent to full in four
 * seconds.
 */
using UnityEngine;

public class MusicSwitcher : MonoBehaviour
{
    public AudioSource trackModern;
    public AudioSource trackNormal;
    public AudioSource trackOld;
    public float speed = 0.25f;

    private void crossFade(int music)
    {
        // Raises the era's track and lowers the others; any other value leaves all volumes as they
        // are.
        switch (music)
        {
            case GameController.MODERN:
                this.trackNormal.volume -= this.speed * Time.deltaTime;
                this.trackOld.volume -= this.speed * Time.deltaTime;
                this.trackModern.volume += this.speed * Time.deltaTime;
                break;

            case GameController.NORMAL:
                this.trackModern.volume -= this.speed * Time.deltaTime;
                this.trackOld.volume -= this.speed * Time.deltaTime;
                this.trackNormal.volume += this.speed * Time.deltaTime;
                break;

            // Old age uses a fixed rate of 0.1 per second instead of speed, so a full fade takes
            // about ten seconds.
            case GameController.OLDAGE:
                this.trackModern.volume -= 0.1f * Time.deltaTime;
                this.trackNormal.volume -= 0.1f * Time.deltaTime;
                this.trackOld.volume += 0.1f * Time.deltaTime;
                break;
        }
    }

    private void FixedUpdate()
    {
        this.crossFade(GameController.instance.era);
    }
}
