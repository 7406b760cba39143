/*
 * Builds game parts by hand on fresh objects after opening Main and drives them directly. The
 * parts are dependency injection through a Container, a projectile weapon, an animation event that
 * destroys a target, wheel steering and rim alignment, the audio manager's music and engine pitch,
 * and the main menu's start button. Each test creates the components, sets their fields, then runs
 * frames or calls methods and checks the result.
 */
using Finjector;
using RALLEVIO.MakerGame.Audio;
using RALLEVIO.MakerGame.Behaviours;
using RALLEVIO.MakerGame.Behaviours.Views;
using RALLEVIO.MakerGame.Constants;
using RALLEVIO.MakerGame.GameInput;
using RALLEVIO.Platformer.Behaviours;
using UnityEngine;
using Xunit;

/// <summary>Parts that no scene of the game wires, on objects made in the Main scene.</summary>
public class PartsTests : SceneTest
{
    class Probe : MonoBehaviour
    {
        /// <summary>
        /// One field is injected by type and one by the name ViewWinning, so a single probe checks
        /// both kinds of binding.
        /// </summary>
        [Inject] public IInputController input = null;
        [Inject("ViewWinning")] public GameObject view = null;
    }

    [Fact]
    public void EveryContainerInjectsByTypeAndByName()
    {
        Host.Open("Main");
        var container = new Container();
        var input = new KeyboardInputController();
        var view = new GameObject("View");
        container.Bind<IInputController, KeyboardInputController>(input);
        container.Bind<GameObject>("ViewWinning", view);

        var probe = new GameObject("Probe").AddComponent<Probe>();
        // Inject is not handed the container, so the asserts require the bindings of a newly made
        // Container to reach the probe.
        probe.Inject();
        Assert.Same(input, probe.input);
        Assert.Same(view, probe.view);

        // Binding only a type and a name must make the instance itself, which is read back through
        // the indexer.
        container.Bind<KeyboardInputController>("Keys");
        Assert.IsType<KeyboardInputController>(container["Keys"]);
    }

    [Fact]
    public void WeaponFiresAProjectileWithTheArrowKeys()
    {
        Host.Open("Main");
        var prefab = Prefab("Shot").AddComponent<DirectionalMovement>();
        var weapon = new GameObject("Weapon").AddComponent<ProjectileWeapon>();
        weapon.projectilePrefab = prefab.transform;
        weapon.transform.position = new Vector2(2, 2);

        Run("press LeftArrow");
        var shot = Find<DirectionalMovement>("Shot(Clone)");
        Assert.Equal(Vector2.left, shot.direction);
        // The shot starts 0.3 left of the weapon at (2, 2), and ten more frames must carry it past
        // x 1.
        Assert.Equal(new Vector2(1.7f, 2), (Vector2)shot.transform.position);
        Run("frames 10");
        Assert.True(shot.transform.position.x < 1);
    }

    [Fact]
    public void AnimationEventDestroysTheTarget()
    {
        Host.Open("Main");
        var target = new GameObject("Target");
        var destroyer = new GameObject("Destroyer");
        destroyer.AddComponent<DestroyObject>().destroy = target;
        destroyer.SendMessage("DestroyMe");
        // Destroy takes effect at the end of the frame, so one frame is run before checking, and
        // == null holds for a destroyed object.
        Run("frames 1");
        Assert.True(target == null);
    }

    [Fact]
    public void CarPartsSteerSpinAndSound()
    {
        Host.Open("Main");
        var wheel = new GameObject("Wheel").AddComponent<WheelCollider>();
        wheel.gameObject.AddComponent<Steering>();
        var rim = new GameObject("Rim").AddComponent<WheelAlignment>();
        rim.wheel = wheel;
        wheel.rpm = 100;
        Run("axis Horizontal 0.5", "frames 1");
        // An axis of 0.5 gives 15 degrees of steering. On the rim, 100 rpm is 600 degrees a
        // second, and 600 * 0.02 * 2 gives 24 degrees of spin on x, while y takes the steer angle.
        Assert.Equal(15, wheel.steerAngle);
        Quaternion expected = Quaternion.Euler(100 * 6 * 0.02f * 2, 15, 0), turned = rim.transform.rotation;
        Assert.Equal(new[] { expected.x, expected.y, expected.z, expected.w }, new[] { turned.x, turned.y, turned.z, turned.w });

        AudioSource music = new GameObject("Music").AddComponent<AudioSource>(), engine = new GameObject("Engine").AddComponent<AudioSource>();
        var audio = new AudioManager(music, engine) { musicGame = new AudioClip(), musicWinning = new AudioClip() };
        audio.ChangeMusic(GameState.Winning);
        Assert.Same(audio.musicWinning, music.clip);
        Assert.False(music.loop);
        audio.ChangeMusic(GameState.Playing);
        Assert.True(music.loop);
        audio.ChangeEnginePitch(-1000, 2000);
        // A negative speed gives 1.5 and one above the 2000 maximum gives 2, which fixes the two
        // ends of the pitch range.
        Assert.Equal(1.5f, engine.pitch);
        audio.ChangeEnginePitch(5000, 2000);
        Assert.Equal(2f, engine.pitch);
        var idle = new AudioClip();
        audio.sfxEngine = idle;
        engine.Stop();
        // Assigning the same clip again while the engine is stopped must not restart it; only a
        // different clip starts playback.
        audio.sfxEngine = idle;
        Assert.False(engine.isPlaying);
        audio.sfxEngine = new AudioClip();
        Assert.True(engine.isPlaying);

        new GameObject("Menu").AddComponent<MainMenuView>().StartGame();
        Run("frames 1");
        // StartGame is expected to load GameScene within one frame.
        Assert.Equal("GameScene", Scene);
    }
}
