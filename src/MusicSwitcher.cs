using UnityEngine;

public class MusicSwitcher : MonoBehaviour
{
    public AudioSource trackModern;
    public AudioSource trackNormal;
    public AudioSource trackOld;
    public float speed = 0.25f;

    private void crossFade(int music)
    {
        // 2 raises the modern track, 1 the normal track, 0 the old one; any other value leaves all
        // volumes as they are.
        switch (music)
        {
            case 2:
                this.trackNormal.volume -= this.speed * Time.deltaTime;
                this.trackOld.volume -= this.speed * Time.deltaTime;
                this.trackModern.volume += this.speed * Time.deltaTime;
                break;

            case 1:
                this.trackModern.volume -= this.speed * Time.deltaTime;
                this.trackOld.volume -= this.speed * Time.deltaTime;
                this.trackNormal.volume += this.speed * Time.deltaTime;
                break;

            case 0:
                // Old era fades at a fixed 0.1 per second instead of speed: a full fade takes 10
                // seconds, against 4 at speed 0.25.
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
