/*
 * Drives a character around a circular track. Each physics step pushes it outward and holds it
 * within radius 5. It drives the character along its model's right axis and ends the game if it
 * stalls once a one-second grace period is over. When the character gets within 100 degrees of the
 * camera's angle, the camera turns by a sixteenth of a circle, and sixteen turns complete a lap.
 */
using UnityEngine;

public class Character : MonoBehaviour
{
    // Fields
    public float forwardSpeed;
    /// <summary>
    /// Grace time in seconds, counted down in FixedUpdate; a stall only ends the game once this
    /// reaches zero.
    /// </summary>
    private float immune = 1f;
    public float maxRightSpeed;
    private Transform previousPlatform;
    private Transform previousPlatform2;
    public Transform cameraRotator;
    public Transform charModel;
    private float totalRotation;
    private GoTween deathAnim;
    public Timer timer;
    public TextMesh highscore;
    public float rotateCooldown;

    // Methods
    private void Blow(Vector3 origin)
    {
        float distance = Vector3.Distance(origin, base.transform.position);
        if (distance <= 4f)
        {
            // Pushes toward the origin and weakens with distance: at distance 2 the force has
            // magnitude 10.
            base.rigidbody.AddForce((-base.transform.position.normalized * 20f) / distance);
        }
    }

    private void Explode()
    {
        GameController.instance.gameover = true;
    }

    private void FixedUpdate()
    {
        rotateCooldown -= Time.deltaTime;
        base.rigidbody.AddForce(base.transform.position.normalized * 9.81f);
        if (base.transform.position.magnitude > 5f)
        {
            base.transform.position = base.transform.position.normalized * 4.5f;
        }
        if (this.immune > 0f)
        {
            this.immune -= Time.deltaTime;
        }
        base.rigidbody.AddForce(this.charModel.transform.right * this.forwardSpeed);
        base.rigidbody.AddTorque(Vector3.back * this.forwardSpeed);
        float rightSpeed = Vector3.Dot(base.rigidbody.velocity, this.charModel.transform.right);
        if ((rightSpeed < 0.01f) && this.immune <= 0f)
        {
            this.Explode();
        }
        if (rightSpeed > this.maxRightSpeed)
        {
            // Removes only the excess along the right axis, so the speed there becomes exactly
            // maxRightSpeed.
            base.rigidbody.velocity -= this.charModel.transform.right * (rightSpeed - this.maxRightSpeed);
        }

        float angle = Mathf.Atan2(base.transform.position.y, base.transform.position.x);
        // The camera's z lies in 0 to 360 and Atan2 lies in -180 to 180, so one subtraction of 360
        // brings any larger gap back into range. For example, a camera at 90 and a character at 0
        // give a gap of 90, which turns the camera.
        float angleGap = this.cameraRotator.eulerAngles.z - (angle * Mathf.Rad2Deg);
        if (angleGap > 360f)
        {
            angleGap -= 360f;
        }
        if (angleGap < 100f)
        {
            this.MoveForward();
        }
    }

    private void MoveForward()
    {
        if (!(this.rotateCooldown > 0f))
        {
            // The 0.1-second cooldown stops consecutive physics steps from queuing several turns.
            this.rotateCooldown = 0.1f;
            base.audio.Play();
            Go.to(this.cameraRotator, 0.5f, new GoTweenConfig().eulerAngles(Vector3.forward * 360f / 16f, true).setEaseType(GoEaseType.BounceOut));
            this.totalRotation += 22.5f;

            Debug.Log("Rotate: " + this.totalRotation);
            if (this.totalRotation >= 360f)
            {
                this.totalRotation = 0f;
                // A lower lap time counts as better. The text keeps one truncated decimal, so
                // 12.37 becomes 12.3.
                if (GameController.instance.gameTimer < GameController.instance.highscore)
                {
                    GameController.instance.highscore = GameController.instance.gameTimer;
                    this.highscore.text = "Highscore: " + ((int)(GameController.instance.highscore * 10f)) / 10f;
                    Go.to(this.highscore.transform, 1f, new GoTweenConfig().scale(1.5f, true).setIterations(2, GoLoopType.PingPong).setEaseType(GoEaseType.QuadInOut));
                }
                GameController.instance.gameTimer = 0f;
            }
        }
    }

    private void OnCollisionEnter(Collision c)
    {
    }

    private void Start()
    {
    }

    private void Update()
    {
    }
}
