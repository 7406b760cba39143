/*
 * Plays the Main scene through text commands and checks the running game. It covers the hidden end
 * views, music and input at start, running, turning and jumping, the camera's bounded follow,
 * coins and powers with their timed end, fire shots, stomping and side hits, gifts, falling out,
 * winning in track mode, restart, the countdown timer, and moving platforms and clouds. Frame
 * counts are picked at 0.02 seconds per frame, so 1500 frames are the 30 seconds a power lasts and
 * 250 frames are the 5 seconds a fire shot lasts.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using RALLEVIO.MakerGame.Behaviours;
using RALLEVIO.MakerGame.Behaviours.Views;
using RALLEVIO.MakerGame.Core;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayTests : SceneTest
{
    /// <summary>
    /// Both are looked up by name on each use, so after a scene reload they read the new scene's
    /// objects.
    /// </summary>
    static AudioSource Music { get { return Find<AudioSource>("Music"); } }
    static AudioSource PlayerSound { get { return Find<AudioSource>("Player"); } }

    [Fact]
    public void PlayStartsWithViewsHiddenMusicInputAndTimerOn()
    {
        Host.Open("Main");
        // Find sees only active objects, so null here means the view object is hidden.
        Assert.Null(GameObject.Find("Views/Winning"));
        Assert.Null(GameObject.Find("Views/OutOfLevel"));
        Assert.True(Music.isPlaying);
        Assert.Equal("MusicMenuLittleidea", Music.clip.name);
        Assert.True(Find<PlayerController2D>("Player").inputController.isActive);
        Assert.True(Find<Timer>("Timer").isActive);
    }

    [Fact]
    public void PlayerRunsTurnsAndJumpsFromTheInput()
    {
        Host.Open("Main");
        var player = GameObject.Find("Player").transform;

        Run("axis Horizontal -1", "frames 10");
        Assert.True(player.position.x < 1);
        Assert.Equal(-1, player.localScale.x);
        // Running left must also shift the background's texture offset below zero.
        Assert.True(Find<SpriteRenderer>("Background").material.GetTextureOffset("_MainTex").x < 0);

        Run("axis Horizontal 0", "axis Vertical 1", "frames 2");
        Assert.True(player.position.y > 1);
        // With the horizontal axis back at 0, the player keeps facing left while it jumps.
        Assert.Equal(-1, player.localScale.x);
    }

    [Fact]
    public void PlayerKeepsStillInTheEditor()
    {
        Host.Open("Editor");
        Run("axis Horizontal 1", "axis Vertical 1", "frames 5");
        // In the editor the player must stay at its start of (1, 1) whatever the input.
        Assert.Equal(new Vector2(1, 1), (Vector2)GameObject.Find("Player").transform.position);
    }

    [Fact]
    public void CameraFollowsThePlayerWithinItsBounds()
    {
        Host.Open("Main");
        Run("move Player 3 2", "frames 100");
        Assert.Equal(new Vector3(3, 2, -10), Find<Transform>("Camera").position, new Near());
        Run("move Player 50 -3", "frames 100");
        // With the player at (50, -3) the camera stops at (8, 0), the edge of its bounds, and z
        // stays at -10.
        Assert.Equal(new Vector3(8, 0, -10), Find<Transform>("Camera").position, new Near());
    }

    /// <summary>
    /// x and y may differ by 0.01 because the camera eases in, while z must match exactly; a hash
    /// of 0 sends every pair to Equals.
    /// </summary>
    class Near : IEqualityComparer<Vector3>
    {
        public bool Equals(Vector3 a, Vector3 b) { return Vector2.Distance(a, b) < 0.01f && a.z == b.z; }
        public int GetHashCode(Vector3 v) { return 0; }
    }

    [Fact]
    public void CoinsCountAndPowersLastThirtySeconds()
    {
        Host.Open("Main");
        Make("10", "Item");
        Make("110", "Item");
        Run("touch Player 10", "touch Player 110");
        // Both items, 10 and 110, count as coins, so the HUD reads 2.
        Assert.Equal("2", Find<Text>("HUD/Coins").text);
        Assert.Null(GameObject.Find("10"));
        Assert.Equal("Coin", PlayerSound.clip.name);

        Run("press Fire1");
        // Without the fire power, Fire1 must make no shot.
        Assert.Null(GameObject.Find("Fire(Clone)"));

        Make("11", "Item");
        Run("touch Player 11", "axis Horizontal -1", "press Fire1");
        Assert.True(Find<Image>("HUD/FireIcon").enabled);
        Assert.True(Find<Animator>("Player").GetBool("powerFire"));
        var fire = Find<PowerFire>("Fire(Clone)");
        Assert.Equal(-1, fire.direction.x);
        // The axis of -1 turns the player left before firing, so the shot flies left and starts
        // behind the player's x.
        Assert.True(fire.transform.position.x < GameObject.Find("Player").transform.position.x);

        // 1500 frames of 0.02 seconds are the 30 seconds after which the fire power must end.
        Run("frames 1500");
        Assert.False(Find<Image>("HUD/FireIcon").enabled);
        Assert.False(Find<Animator>("Player").GetBool("powerFire"));
    }

    [Fact]
    public void FireBobsKillsEnemiesEndsOnGroundOrAfterFiveSeconds()
    {
        Host.Open("Main");
        Make("11", "Item");
        Run("touch Player 11", "press Fire1", "frames 20");
        var fire = GameObject.Find("Fire(Clone)");
        // After 20 frames the shot must be between x 4.5 and 6 and bob within 0.25 of y 1.
        Assert.InRange(fire.transform.position.x, 4.5f, 6f);
        Assert.InRange(fire.transform.position.y, 0.75f, 1.25f);

        Make("Enemy", "Enemy");
        // Touching the player must leave the shot alive; touching the enemy must destroy both.
        Run("touch Fire(Clone) Player", "touch Fire(Clone) Enemy");
        Assert.Null(GameObject.Find("Enemy"));
        Assert.Null(GameObject.Find("Fire(Clone)"));
        Assert.Equal("EnemyDead", PlayerSound.clip.name);

        Make("Ground", "Ground");
        Run("press Fire1", "touch Fire(Clone) Ground");
        Assert.Null(GameObject.Find("Fire(Clone)"));
        // The shot is still there after 249 frames and gone after 251, so it lasts 250 frames,
        // which is 5 seconds.
        Run("press Fire1", "frames 249");
        Assert.NotNull(GameObject.Find("Fire(Clone)"));
        Run("frames 2");
        Assert.Null(GameObject.Find("Fire(Clone)"));
    }

    [Fact]
    public void StompKillsSideHitEndsRunUnlessImmuneGiftGivesOnce()
    {
        Host.Open("Main");
        Make("Enemy", "Enemy");
        // A touch from above is a stomp: the enemy dies and the run goes on.
        Run("touch Player Enemy up");
        Assert.Null(GameObject.Find("Enemy"));
        Assert.Null(GameObject.Find("Views/OutOfLevel"));

        Make("12", "Item");
        Make("Enemy", "Enemy");
        // Item 12 grants immunity, so a side hit must not end the run.
        Run("touch Player 12", "touch Player Enemy left");
        Assert.True(Find<Image>("HUD/ImmunityIcon").enabled);
        Assert.Null(GameObject.Find("Views/OutOfLevel"));

        var item = Prefab("10");
        item.AddComponent<Rigidbody2D>();
        var gift = Make("Gift", "GiftBox");
        var opened = gift.AddComponent<Animator>();
        gift.AddComponent<GiftItems>().items = new[] { item };
        Run("touch Player Gift down", "touch Player Gift down");
        Assert.True(opened.GetBool("open"));
        // Two touches from below must give out exactly one item named 10.
        Assert.Single(Object.FindObjectsOfType<GameObject>(), o => o.name == "10");

        // After 30 seconds the immunity has run out, so the same side hit now ends the run.
        Run("frames 1500", "touch Player Enemy left");
        Assert.NotNull(GameObject.Find("Views/OutOfLevel"));
    }

    [Fact]
    public void FallingOffTheLevelStopsPlay()
    {
        Host.Open("Main");
        Run("move Player 2 -6");
        Assert.NotNull(GameObject.Find("Views/OutOfLevel"));
        Assert.Equal("MusicOutOfLevel", Music.clip.name);
        Assert.False(Find<PlayerController2D>("Player").inputController.isActive);
        Assert.False(Find<Timer>("Timer").isActive);

        // Once the player has fallen out, reaching the finish must neither win nor change the
        // music.
        Run("touch Finish Player");
        Assert.Null(GameObject.Find("Views/Winning"));
        Assert.Equal("MusicOutOfLevel", Music.clip.name);
    }

    [Fact]
    public void WinningInTrackModeOffersTheNextLevel()
    {
        SaveLevel("a", "Sky", 1, 1, 1, 1);
        SaveLevel("b", "Forest", 2, 2, 2, 2);
        Host.Open("Menu");
        Run("click MainMenuManager.Play", "touch Finish Player");
        Assert.NotNull(GameObject.Find("Views/Winning"));
        Assert.Equal("MusicWinning", Music.clip.name);
        Assert.False(Find<Timer>("Timer").isActive);
        Assert.NotNull(GameObject.Find("Winning/NextLevel"));
        Assert.Null(GameObject.Find("Winning/Editor"));

        // The second file of the folder is the next level, compared by JSON after rebuilding a 2
        // by 2 level from the loaded data.
        string second = File.ReadAllText(new DirectoryInfo(levels).GetFiles()[1].FullName);
        Run("click LevelView.NextLevel");
        Assert.Equal("Main", Scene);
        Assert.Equal(second, JsonUtility.ToJson(new LevelDataSerialize { m_data = Host.levelData.m_data, m_width = 2, m_height = 2, m_background = Host.levelData.m_background }));

        Run("touch Finish Player");
        // On the last level there is no next level to offer.
        Assert.Null(GameObject.Find("Winning/NextLevel"));
        Run("click LevelView.EditorLevel");
        Assert.Equal("Editor", Scene);
        Assert.False(LevelView.ModoTrilha);
    }

    [Fact]
    public void RestartReloadsTheScene()
    {
        Host.Open("Main");
        var player = GameObject.Find("Player");
        Run("move Player 0 -6", "click RestartGameView.RestartGame");
        // The old player was destroyed by the reload, so == null holds; the new player starts at
        // (1, 1).
        Assert.True(player == null);
        Assert.Equal(new Vector2(1, 1), (Vector2)GameObject.Find("Player").transform.position);
    }

    /// <summary>
    /// Keeps every dispatched event name in order, standing in for the timer's dispatcher.
    /// </summary>
    class Record : IEventDispatcher
    {
        public readonly List<string> events = new List<string>();
        public void Dispatch(string eventName) { events.Add(eventName); }
    }

    [Fact]
    public void TimerCountsDownOnTheHudThenDispatchesLosing()
    {
        Host.Open("Main");
        Run("frames 100");
        // 100 frames of 0.02 seconds are 2 seconds, which the HUD must show as 58.
        Assert.Equal("58", Find<Text>("HUD/Time").text);

        var timer = Find<Timer>("Timer");
        var record = new Record();
        timer.dispatcher = record;
        // 0.01 seconds is less than one frame, so the count runs out in the first frame; the
        // single event after two frames shows that OnLosing is sent once.
        timer.countdownTimer = 0.01f;
        Run("frames 2");
        Assert.Equal(new[] { "OnLosing" }, record.events);
        timer.isActive = false;
        Run("frames 2");
        // With the timer off, further frames must add no event.
        Assert.Single(record.events);
    }

    [Fact]
    public void MoversWalkRiseDriftAndFall()
    {
        Host.Open("Main");
        var walker = Make("Walker");
        walker.AddComponent<Rigidbody2D>();
        walker.AddComponent<Animator>();
        walker.AddComponent<HorizontalMovement2D>().duration = 1;
        var lift = Make("Lift");
        lift.AddComponent<Animator>();
        lift.AddComponent<VerticalMovement2D>().duration = 1;
        var ghost = Make("Ghost");
        ghost.transform.position = new Vector2(11, 1);
        ghost.AddComponent<Animator>();
        ghost.AddComponent<GhostController2D>().direction = GhostController2D.MovementDirection.Right;
        var coin = Make("10");
        var body = coin.AddComponent<Rigidbody2D>();
        body.simulated = false;
        body.constraints = RigidbodyConstraints2D.FreezePositionY;
        coin.AddComponent<Items>();

        // 40 frames are 0.8 seconds of a 1 second leg, so the walker and the lift are still moving
        // out, and Main must let the coin's body simulate, with its constraints cleared.
        Run("frames 40");
        Assert.InRange(walker.transform.position.x, -0.8f, -0.7f);
        Assert.Equal(1, walker.transform.localScale.x);
        Assert.InRange(lift.transform.position.y, -0.8f, -0.7f);
        Assert.Equal(1, ghost.transform.localScale.x);
        Assert.InRange(ghost.transform.position.x, 1, 9.9f);
        Assert.True(body.simulated);
        Assert.Equal(RigidbodyConstraints2D.None, body.constraints);

        // At 1.2 seconds the first leg is over, so the walker has turned round and the lift is
        // rising again.
        Run("frames 20");
        Assert.Equal(-1, walker.transform.localScale.x);
        Assert.True(lift.transform.position.y > -0.8f);

        Make("Ground", "Ground");
        // The coin starts at y 2.4, and on touching the ground it must stand at y 2 with its Y
        // position frozen again.
        Run("move 10 0 2.4", "touch 10 Ground");
        Assert.Equal(2, coin.transform.position.y);
        Assert.Equal(RigidbodyConstraints2D.FreezePositionY, body.constraints);
    }

    [Fact]
    public void CloudsArePickedFromEveryPrefabAndComeBack()
    {
        Host.Open("Menu");
        var names = new[] { "A", "B", "C" };
        var prefabs = names.Select(Prefab).ToArray();
        // Ten managers share the three prefabs so that, taken together, their children are
        // expected to include a clone of each.
        var managers = Enumerable.Range(0, 10).Select(i => Make("Clouds").AddComponent<CloudManager>()).ToList();
        managers.ForEach(m => m.go_glouds = prefabs);
        Run("frames 1");
        var made = managers.SelectMany(m => m.GetComponentsInChildren<Transform>().Skip(1)).Select(t => t.name);
        Assert.Equal(names.Select(n => n + "(Clone)"), made.Distinct().OrderBy(n => n));

        var drifting = new GameObject("Cloud").AddComponent<MovimentCloud>();
        Run("frames 1");
        // A new cloud must start near x 18; once it passes -17.99 it must come back to exactly 18.
        Assert.Equal(18, drifting.transform.localPosition.x, 0.1);
        drifting.transform.localPosition = new Vector2(-17.99f, 0);
        Run("frames 1");
        Assert.Equal(18, drifting.transform.localPosition.x);
    }

    [Fact]
    public void EscapeOpensTheMenu()
    {
        Host.Open("Main");
        Run("press Escape");
        Assert.Equal("Menu", Scene);
    }
}
