using UnityEngine;

public class GameController : MonoBehaviour
{
    // Fields
    public static GameController instance;

    // Eras, as MusicSwitcher numbers its tracks.
    public const int OLDAGE = 0;
    public const int NORMAL = 1;
    public const int MODERN = 2;

    // Slider ids, indexes into SliderController's arrays.
    public const int GRAVITYCONTROLLER = 0;
    public const int SKYCONTROLLER = 1;
    public const int ERACONTROLLER = 2;

    public float radius = 5f;
    public bool gravityOn;
    public float gravity = 1f;
    public float gravityRadius = 10f;
    public Transform sun;
    public bool slidersConnected;

    public int era = NORMAL;
    public float gameTimer;
    /// <summary>
    /// Best lap time; a lower time is better, so it starts above any lap.
    /// </summary>
    public float highscore = float.MaxValue;
    public bool gameover;

    /// <summary>
    /// Eased slider values, which the platform, the sky and the markers read.
    /// </summary>
    public float[] sliderValues
    {
        get { return SliderController.instance.sliderValues; }
    }

    /// <summary>
    /// Slider targets, which the knobs write when dragged.
    /// </summary>
    public float[] sliderActualValues
    {
        get { return SliderController.instance.sliderTarget; }
    }

    // Methods
    public void Awake()
    {
        instance = this;
    }

    private void Update()
    {
        if (!gameover)
        {
            gameTimer += Time.deltaTime;
        }
        // The era slider picks the era: low old, high modern, the middle third normal.
        float eraValue = sliderValues[ERACONTROLLER];
        era = eraValue < -1f / 3f ? OLDAGE : (eraValue > 1f / 3f ? MODERN : NORMAL);
    }
}
