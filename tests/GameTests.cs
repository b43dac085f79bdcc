using UnityEngine;
using Xunit;

// The scene is static: the tests run one at a time, each from an empty scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    readonly GameController game;
    readonly SliderController sliders;

    public GameTests()
    {
        Host.Reset();
        game = Obj("Game", 0, 0).AddComponent<GameController>();
        sliders = game.gameObject.AddComponent<SliderController>();
    }

    static GameObject Obj(string name, float x, float y, float z = 0f)
    {
        GameObject o = new GameObject(name);
        o.transform.position = new Vector3(x, y, z);
        return o;
    }

    static void Play(int frames)
    {
        for (int i = 0; i < frames; i++) Host.PlayFrame();
    }

    // Moves a slider's target, then lets its value ease there.
    void Slide(int id, float target)
    {
        Play(1);
        sliders.sliderTarget[id] = target;
        Play(45);
    }

    static void Mouse(float x, float y, bool held = true)
    {
        Input.mousePosition = new Vector3(x, y, 0);
        Input.mouseHeld = held;
        Play(1);
    }

    static Character Runner(float x, float y)
    {
        CharController model = Obj("Model", 0, 0).AddComponent<CharController>();
        Character runner = Obj("Runner", x, y).AddComponent<Character>();
        runner.gameObject.layer = 9;
        runner.gameObject.AddComponent<Rigidbody>();
        runner.gameObject.AddComponent<AudioSource>();
        runner.gameObject.AddComponent<BoxCollider>().size = new Vector3(0.5f, 0.5f, 0.5f);
        model.attachedTo = runner.transform;
        runner.charModel = model.transform;
        runner.cameraRotator = Obj("Rotator", 0, 0).transform;
        runner.highscore = Obj("Highscore", 0, 0).AddComponent<TextMesh>();
        return runner;
    }

    [Fact]
    public void RunnerIsKeptOnTheRingCappedAndFollowedByTheCamera()
    {
        Character runner = Runner(6, 0);
        Play(1);
        Assert.InRange(runner.transform.position.magnitude, 4.5f, 4.6f);
        Assert.True(runner.audio.isPlaying);
        runner.audio.isPlaying = false;
        Play(4);
        Assert.False(runner.audio.isPlaying);

        // Leading by 95 degrees: one step of 22.5, after which it leads by over 100.
        runner.cameraRotator = Obj("Rotator2", 0, 0).transform;
        runner.cameraRotator.eulerAngles = new Vector3(0, 0, 95);
        Play(2);
        Assert.True(runner.audio.isPlaying);
        runner.audio.isPlaying = false;
        Play(40);
        Assert.False(runner.audio.isPlaying);
        Assert.Equal(117.5f, runner.cameraRotator.eulerAngles.z, 3);

        runner.forwardSpeed = 10;
        runner.maxRightSpeed = 1;
        Play(30);
        Assert.InRange(Vector3.Dot(runner.rigidbody.velocity, runner.charModel.right), 0.5f, 1.3f);
    }

    [Fact]
    public void SixteenStepsMakeALapAndOnlyAFasterLapSetsTheHighscore()
    {
        Character runner = Runner(-4.5f, 0.1f);
        game.gameover = true;
        game.gameTimer = 12.37f;
        int steps = 0;
        for (int i = 0; i < 200 && runner.highscore.text == null; i++, runner.audio.isPlaying = false)
        {
            Play(1);
            if (runner.audio.isPlaying) steps++;
        }
        Assert.Equal(16, steps);
        Assert.Equal("Highscore: 12.3", runner.highscore.text);
        Assert.Equal(0f, game.gameTimer);

        runner.cameraRotator = Obj("Rotator2", 0, 0).transform;
        game.gameTimer = 20f;
        Play(100);
        Assert.Equal(12.37f, game.highscore);
        Assert.Equal(0f, game.gameTimer);
    }

    [Fact]
    public void TimerCountsUpUntilGameOver()
    {
        TextMesh text = Obj("Timer", 0, 0).AddComponent<TextMesh>();
        text.gameObject.AddComponent<Timer>();
        game.gameTimer = 12.35f;
        Play(1);
        Assert.Equal("Time: 12.3 sec", text.text);
        Play(5);
        Assert.Equal("Time: 12.4 sec", text.text);
        game.gameover = true;
        game.gameTimer = 0f;
        Play(10);
        Assert.Equal("Time: 12.4 sec", text.text);
    }

    [Fact]
    public void RunnerHeldByATreeEndsTheGameAfterItsFirstSecond()
    {
        Character runner = Runner(0, -4.5f);
        runner.forwardSpeed = runner.maxRightSpeed = 5;
        Obj("Tree", 0.8f, -4.7f).AddComponent<BoxCollider>();
        Play(45);
        Assert.False(game.gameover);
        Play(15);
        Assert.True(game.gameover);
        Assert.InRange(runner.transform.position.x, 0f, 0.3f);
    }

    [Fact]
    public void DraggedKnobSetsItsSliderAndTheValueEasesThere()
    {
        Camera cam = Obj("UI", 100, 0, -10).AddComponent<Camera>();
        GameObject board = Obj("Board", 100, 0);
        board.AddComponent<SpriteRenderer>();
        SlideVisualizer knob = new GameObject("Knob").AddComponent<SlideVisualizer>();
        knob.transform.parent = board.transform;
        knob.gameObject.AddComponent<BoxCollider>();
        knob.marker = new GameObject("Marker").transform;
        knob.cam = cam;
        int id = GameController.GRAVITYCONTROLLER;

        Mouse(400, 300);
        Mouse(430, 300);
        Assert.Equal(0.5f, knob.transform.localPosition.x, 3);
        Assert.Equal(0.5f / 2.09f, sliders.sliderTarget[id], 3);
        game.slidersConnected = true;
        Mouse(460, 300);
        Assert.Equal(0.5f / 2.09f, sliders.sliderTarget[id], 3);
        game.slidersConnected = false;
        for (float x = 450; x <= 530; x += 20) Mouse(x, 300);
        Assert.Equal(1f, sliders.sliderTarget[id]);

        Mouse(530, 300, false);
        float before = sliders.sliderValues[id];
        Play(1);
        Assert.InRange(sliders.sliderValues[id] - before, 0.04f, 0.0501f);
        Play(40);
        Assert.Equal(1f, sliders.sliderValues[id], 5);
        // A new drag starting elsewhere on the knob does not move it.
        Mouse(510, 300);
        Assert.Equal(1f, sliders.sliderTarget[id]);
    }

    [Fact]
    public void PlatformFollowsTheGravitySlider()
    {
        GameObject platform = Obj("Platform", 0, 0);
        platform.AddComponent<Rigidbody>().isKinematic = true;
        platform.AddComponent<GravityPlatform>().pointB = Obj("B", 0, 4).transform;
        for (int value = -1; value <= 1; value++)
        {
            Slide(GameController.GRAVITYCONTROLLER, value);
            Assert.Equal(2f + 2f * value, platform.transform.position.y, 4);
        }
    }

    [Fact]
    public void SkyTurnsWithItsSliderAndFlowersShrinkNearTheSun()
    {
        Transform sky = Obj("Sky", 0, 0).AddComponent<RotateSky>().transform;
        game.sun = new GameObject("Sun").transform;
        game.sun.parent = sky;
        game.sun.localPosition = new Vector3(0, 3, 0);
        Animator flower = Obj("Flower", 0, 4.5f).AddComponent<Animator>();
        flower.gameObject.AddComponent<FlowerController>();
        Play(2);
        Assert.True(flower.GetCurrentAnimatorStateInfo(0).IsName("shrink"));
        Slide(GameController.SKYCONTROLLER, 1);
        Assert.Equal(180f, sky.eulerAngles.z, 3);
        Assert.Equal(-3f, game.sun.position.y, 3);
        Assert.True(flower.GetCurrentAnimatorStateInfo(0).IsName("grow"));
    }

    static Renderer Tree<T>(string name, bool withCollider) where T : Component, new()
    {
        Renderer tree = Obj(name, 0, 0).AddComponent<Renderer>();
        if (withCollider) tree.gameObject.AddComponent<BoxCollider>();
        tree.gameObject.AddComponent<T>();
        return tree;
    }

    [Fact]
    public void EraFollowsItsSliderAndSwapsTreesAndMusic()
    {
        Renderer normal = Tree<NormalTreeController>("TreeNormal", true);
        Renderer modern = Tree<ModernTreeController>("TreeModern", true);
        Renderer old = Tree<OldEraController>("TreeOld", false);
        MusicSwitcher music = Obj("Music", 0, 0).AddComponent<MusicSwitcher>();
        music.trackModern = music.gameObject.AddComponent<AudioSource>();
        music.trackNormal = music.gameObject.AddComponent<AudioSource>();
        music.trackOld = music.gameObject.AddComponent<AudioSource>();
        music.trackModern.volume = music.trackOld.volume = 0f;
        Play(1);
        Assert.Equal(1f, music.trackNormal.volume + music.trackModern.volume);
        float[] values = { -0.35f, -0.3f, 0.3f, 0.35f };
        int[] eras = { GameController.OLDAGE, GameController.NORMAL, GameController.NORMAL, GameController.MODERN };
        for (int i = 0; i < 4; i++)
        {
            Slide(GameController.ERACONTROLLER, values[i]);
            Assert.Equal(eras[i], game.era);
        }
        Assert.True(modern.enabled && modern.collider.enabled);
        Assert.False(normal.enabled || normal.collider.enabled || old.enabled);
        float volume = music.trackModern.volume;
        Play(1);
        Assert.Equal(volume + 0.005f, music.trackModern.volume, 4);
        Slide(GameController.ERACONTROLLER, -1);
        Assert.True(old.enabled);
        Assert.False(modern.enabled || modern.collider.enabled);
        volume = music.trackOld.volume;
        Play(1);
        Assert.Equal(volume + 0.002f, music.trackOld.volume, 4);

        // Each arrival shakes the tree once; its scale is put back when the shake ends.
        Vector3 one = new Vector3(1, 1, 1);
        sliders.sliderTarget[GameController.ERACONTROLLER] = 1;
        Play(30);
        Assert.NotEqual(one, modern.transform.localScale);
        Play(25);
        Assert.Equal(one, modern.transform.localScale);
    }

    [Fact]
    public void CenterGravityPushesWithinItsRadiusAndPullsWhenGravityIsOn()
    {
        Obj("Center", 0, 0).AddComponent<CenterGravity>();
        game.gravity = 10;
        game.gravityRadius = 5;
        game.gravityOn = true;
        Rigidbody near = Obj("Near", 1, 0).AddComponent<Rigidbody>();
        near.gameObject.AddComponent<AttractToCenter>();
        Play(1);
        float pulled = near.velocity.x;
        Assert.True(pulled < 0f);
        Play(1);
        Assert.True(near.velocity.x < pulled);
        Assert.Equal(10f, game.gravity);

        game.gravityOn = false;
        Rigidbody far = Obj("Far", 6, 0).AddComponent<Rigidbody>();
        far.gameObject.AddComponent<AttractToCenter>();
        float speed = near.velocity.x;
        Play(1);
        Assert.True(near.velocity.x > speed);
        Assert.Equal(0f, far.velocity.x);
    }

    static WindAffector Blown(string name, float x, float y, int layer)
    {
        WindAffector affector = Obj(name, x, y).AddComponent<WindAffector>();
        affector.gameObject.AddComponent<BoxCollider>();
        affector.gameObject.layer = layer;
        return affector;
    }

    [Fact]
    public void WindBlowsWhatWasNearItsSourceAtTheStart()
    {
        Obj("Wind", 0, 1).AddComponent<WindSource>();
        Character runner = Runner(0, -2);
        WindAffector tree = Blown("Tree", 2, 0, 8), rock = Blown("Rock", 1, 0, 0), above = Blown("Tree3", 0, 3, 8);
        tree.transform.localEulerAngles = above.transform.localEulerAngles = new Vector3(0, 0, 10);
        Play(1);
        Assert.Equal(-(9.81f - 20f / 3f) * 0.02f, runner.rigidbody.velocity.y, 4);
        WindAffector later = Blown("Tree2", 1, 1, 8);
        Play(9);
        // One degree a frame toward 20 away from the source, with a wobble of 5 at 10 per second.
        Assert.Equal(10f - 5f * Mathf.Sin(2f), tree.transform.localEulerAngles.x, 3);
        Play(20);
        Assert.Equal(20f - 5f * Mathf.Sin(6f), tree.transform.localEulerAngles.x, 3);
        Assert.Equal(340f - 5f * Mathf.Sin(6f), above.transform.localEulerAngles.x, 3);
        Assert.Equal(0f, rock.transform.localEulerAngles.x + later.transform.localEulerAngles.x);
    }

    [Fact]
    public void ObjectsArePlacedAndTurned()
    {
        Transform aligned = Obj("Tree", 3, 4).AddComponent<AlignCenter>().transform;
        CharController model = Obj("Model", 0, 0).AddComponent<CharController>();
        model.attachedTo = Obj("Runner", 0, 4).transform;
        Transform clock = Obj("Clock", 0, 0).AddComponent<ClockController>().transform;
        Transform spinner = Obj("Spinner", 0, 0).AddComponent<RotationBehaviour>().transform;
        Play(50);
        Assert.Equal(4.5f, aligned.position.magnitude, 4);
        Assert.Equal(0.75f, aligned.position.x / aligned.position.y, 4);
        Assert.Equal(53.13f, aligned.localEulerAngles.x, 2);
        Assert.Equal(4f, model.transform.position.y);
        Assert.Equal(180f, model.transform.localEulerAngles.z, 3);
        Assert.Equal(30f, spinner.eulerAngles.z, 2);
        Assert.Equal(0f, clock.eulerAngles.z);
        Play(5);
        Assert.Equal(350f, clock.eulerAngles.z, 3);
        Play(50);
        Assert.Equal(340f, clock.eulerAngles.z, 3);
    }

    [Fact]
    public void CameraFramePassesThroughTheImageEffects()
    {
        Camera cam = Obj("Camera", 0, 0, -10).AddComponent<Camera>();
        cam.gameObject.AddComponent<SepiaToneEffect>();
        TwirlEffect twirl = cam.gameObject.AddComponent<TwirlEffect>();
        twirl.angle = 30;
        VortexEffect vortex = cam.gameObject.AddComponent<VortexEffect>();
        Play(1);
        Material vortexPass = cam.screen.material, twirlPass = cam.screen.source.material;
        Assert.Equal(vortex.radius, vortexPass.values["_Radius"]);
        Assert.Equal(30f, twirlPass.values["_Angle"]);
        Assert.Equal(twirl.center, twirlPass.values["_Center"]);
        Assert.Equal(twirl.radius, twirlPass.values["_Radius"]);
        Assert.Empty(cam.screen.source.source.material.values);
    }

    [Fact]
    public void ButtonClicksLoadTheirLevels()
    {
        Obj("UI", 100, 0, -10).AddComponent<Camera>();
        Obj("Credits", 98, -3).AddComponent<BoxCollider>().gameObject.AddComponent<buttonSecond>();
        Obj("Menu", 102, -3).AddComponent<BoxCollider>().gameObject.AddComponent<buttonthree>();
        Mouse(400, 120);
        Assert.Null(Application.loadedLevelName);
        Mouse(400, 120, false);
        Mouse(280, 120);
        Assert.Equal("Credits", Application.loadedLevelName);
        Mouse(280, 120, false);
        Mouse(520, 120);
        Assert.Equal("menu", Application.loadedLevelName);
    }
}
