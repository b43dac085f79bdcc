// The start: plays the engine's part. It builds one scene from the game's own classes, setting
// their public fields as the editor's inspector would, then plays the frames that standard input
// asks for: "N" plays N frames with the mouse button up, "N X Y" with it held at screen point
// (X, Y). A status line follows each input line.
using System;
using System.Linq;
using UnityEngine;

T Add<T>(string name, float x, float y, float z = 0f) where T : Component, new()
{
    GameObject o = new GameObject(name);
    o.transform.position = new Vector3(x, y, z);
    return o.AddComponent<T>();
}

GameController game = Add<GameController>("GameController", 0, 0);
SliderController sliders = game.gameObject.AddComponent<SliderController>();
Add<CenterGravity>("Center", 0, 0);
MusicSwitcher music = Add<MusicSwitcher>("Music", 0, 0);
AudioSource[] tracks = { Add<AudioSource>("Modern", 0, 0), Add<AudioSource>("Normal", 0, 0), Add<AudioSource>("Old", 0, 0) };
(music.trackModern, music.trackNormal, music.trackOld) = (tracks[0], tracks[1], tracks[2]);
tracks[0].volume = tracks[2].volume = 0f;

// The runner starts at the bottom of the ring and runs anticlockwise.
CharController model = Add<CharController>("Model", 0, 0);
Character runner = Add<Character>("Runner", 0, -4.5f);
runner.gameObject.layer = 9;
runner.gameObject.AddComponent<Rigidbody>().drag = 1f;
runner.gameObject.AddComponent<BoxCollider>().size = new Vector3(0.5f, 0.5f, 0.5f);
runner.gameObject.AddComponent<AudioSource>();
runner.forwardSpeed = 10f;
runner.maxRightSpeed = 5f;
model.attachedTo = runner.transform;
runner.charModel = model.transform;
runner.cameraRotator = new GameObject("CameraRotator").transform;
Camera mainCamera = Add<Camera>("MainCamera", 0, 0, -10);
mainCamera.transform.parent = runner.cameraRotator;
mainCamera.gameObject.AddComponent<SepiaToneEffect>();
mainCamera.gameObject.AddComponent<TwirlEffect>();
mainCamera.gameObject.AddComponent<VortexEffect>();
TextMesh timer = Add<TextMesh>("Timer", 0, 6);
runner.timer = timer.gameObject.AddComponent<Timer>();
runner.highscore = Add<TextMesh>("Highscore", 0, 7);

Transform sky = Add<RotateSky>("Sky", 0, 0).transform;
game.sun = new GameObject("Sun").transform;
game.sun.parent = sky;
game.sun.localPosition = new Vector3(0, 3, 0);
Animator flower = Add<Animator>("Flower", 0, 4.5f);
flower.gameObject.AddComponent<FlowerController>();

// The normal era's tree stands on the runner's path; the others stand beside it.
Renderer Tree<T>(string name, float z) where T : Component, new()
{
    Renderer tree = Add<Renderer>(name, 1, 0, z);
    tree.gameObject.layer = 8;
    tree.gameObject.AddComponent<BoxCollider>();
    tree.gameObject.AddComponent<T>();
    tree.gameObject.AddComponent<WindAffector>();
    tree.gameObject.AddComponent<AlignCenter>();
    return tree;
}
Renderer[] trees = { Tree<OldEraController>("TreeOld", -1), Tree<NormalTreeController>("TreeNormal", 0), Tree<ModernTreeController>("TreeModern", 1) };
Add<WindSource>("Wind", 2, -2).mainCam = mainCamera;

Rigidbody platform = Add<Rigidbody>("Platform", -3, 0);
platform.isKinematic = true;
platform.gameObject.AddComponent<GravityPlatform>().pointB = Add<TextMesh>("PointB", -3, 3).transform;
Add<Rigidbody>("Body", 0, 1).gameObject.AddComponent<AttractToCenter>();
Add<ClockController>("Clock", 0, 0, 5);
Add<RotationBehaviour>("Fan", 0, 0, 5);

// The sliders' boards and the buttons stand before a camera of their own, away from the world.
Camera ui = Add<Camera>("UICamera", 100, 0, -10);
foreach (int id in new[] { GameController.GRAVITYCONTROLLER, GameController.SKYCONTROLLER, GameController.ERACONTROLLER })
{
    SpriteRenderer board = Add<SpriteRenderer>("Board", 100, 3 - 2 * id);
    board.bounds.extents = new Vector3(2.29f, 0.3f, 0f);
    SlideVisualizer knob = new GameObject("Knob").AddComponent<SlideVisualizer>();
    knob.transform.parent = board.transform;
    knob.gameObject.AddComponent<BoxCollider>().size = new Vector3(2, 0.5f, 1);
    knob.sliderId = id;
    knob.cam = ui;
    knob.marker = new GameObject("Marker").transform;
    knob.marker.parent = board.transform;
}
Add<BoxCollider>("Credits", 98, -3).gameObject.AddComponent<buttonSecond>();
Add<BoxCollider>("Menu", 102, -3).gameObject.AddComponent<buttonthree>();

string line;
while ((line = Console.ReadLine()) != null)
{
    float[] n;
    try { n = line.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(float.Parse).ToArray(); }
    catch (FormatException) { n = new float[0]; }
    if (n.Length != 1 && n.Length != 3) { Console.WriteLine("skipped, not N or N X Y: " + line); continue; }
    Input.mouseHeld = n.Length == 3;
    if (Input.mouseHeld) Input.mousePosition = new Vector3(n[1], n[2], 0);
    for (int i = 0; i < n[0]; i++) Host.PlayFrame();

    string Slider(int id) => $"{sliders.sliderTarget[id]:F2}/{sliders.sliderValues[id]:F2}";
    Console.WriteLine($"t {Time.time:F2} | {timer.text} | {runner.highscore.text} | era {game.era}"
        + $" | sliders g {Slider(0)} s {Slider(1)} e {Slider(2)} | platform {platform.transform.position}"
        + $" | sky {sky.eulerAngles.z:F1} | flower {(flower.GetCurrentAnimatorStateInfo(0).IsName("shrink") ? "shrink" : "grow")}"
        + $" | trees {string.Join(",", trees.Where(t => t.enabled).Select(t => t.name))}"
        + $" | music {string.Join(" ", tracks.Select(t => t.name + " " + t.volume.ToString("F2")))}"
        + $" | level {Application.loadedLevelName ?? "-"} | gameover {game.gameover}");
}
