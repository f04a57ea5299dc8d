// One class, as the engine's state is static.
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests
{
    /// <summary>
    /// xUnit builds a new instance per test, so builders are registered each time. Engine stays
    /// static across tests, so each test starts with Engine.Load to clear objects and contacts.
    /// </summary>
    public GameTests()
    {
        Game.Register();
    }

    static T Find<T>() => Engine.Components<T>().FirstOrDefault();

    /// <summary>
    /// The tile with the smallest y; First throws if no tile exists.
    /// </summary>
    static Nodes Lowest() => Engine.Components<Nodes>().OrderBy(n => n.transform.position.y).First();

    [Fact]
    public void MenuButtonsLoadTheirScenesAndExitQuits()
    {
        Engine.Load("Menu");
        // Each Play runs one frame after the call, so a requested scene is loaded by the time it
        // returns.
        Game.Play("exitGame");
        Assert.True(Engine.quit);
        Game.Play("screenIntrucoes");
        Assert.Equal("Instrucoes", Engine.scene);
        Game.Play("screenMenu");
        Assert.Equal("Menu", Engine.scene);
        Game.Play("screenPlatform");
        Assert.Equal("Platform", Engine.scene);
        // Platform has no Navegation, so the menu is reloaded for screenMain to find a method.
        Engine.Load("Menu");
        Game.Play("screenMain");
        Assert.Equal("Main", Engine.scene);
    }

    [Fact]
    public void TilesSpawnInALaneFallSpawnTheNextAndLeaveTheField()
    {
        Engine.Load("Main");
        // One frame is 1/60 s of stub time; the later counts add up to 51, 71 and 371 frames.
        Game.Play("1");
        var first = Find<Nodes>();
        Assert.Equal(Find<SpawnTiles>().go_SpawnPos[first.tile].position.x, first.transform.position.x);
        Game.Play("50");
        Assert.True(first.transform.position.y < 4);
        Assert.Single(Engine.Components<Nodes>());
        Game.Play("20");
        Assert.Equal(2, Engine.Components<Nodes>().Count);
        Game.Play("300");
        Assert.DoesNotContain(first.gameObject, Engine.objects);
    }

    [Fact]
    public void PressingATilesOwnKeyScoresItAndAnotherLanesKeyEndsTheGame()
    {
        Engine.Load("Main");
        Game.Play("219");
        for (int hit = 1; hit <= 2; hit++)
        {
            var tile = Lowest();
            // The lane's letter presses its key in the first frame, and " 2" plays one more frame
            // without it.
            Game.Play("ASJK"[tile.tile] + " 2");
            Assert.Equal(hit, Find<PressTile>().i_scoreTile);
            Assert.DoesNotContain(tile.gameObject, Engine.objects);
            Assert.Equal("Main", Engine.scene);
            Game.Play("59");
        }
        // This is the next lane's key, wrapping from K back to A.
        Game.Play("ASJK"[(Lowest().tile + 1) % 4] + " 2");
        Assert.Equal("GameOver", Engine.scene);
    }

    [Fact]
    public void GameOverReturnsToTheMenuAfterFiveSeconds()
    {
        Engine.Load("GameOver");
        // 290 frames is about 4.83 s, just short of 5 s; 20 more make 310, about 5.17 s.
        Game.Play("290");
        Assert.Equal("GameOver", Engine.scene);
        Game.Play("20");
        Assert.Equal("Menu", Engine.scene);
    }

    [Fact]
    public void SoundPlaysTheSecondClipWhenMainStarts()
    {
        Engine.Load("Main");
        Game.Play("1");
        var sound = Find<Sound>();
        Assert.Same(sound.musics[1], sound.GetComponent<AudioSource>().clip);
        Assert.True(sound.GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void TheHorizontalAxisMovesAndTurnsThePlayer()
    {
        Engine.Load("Platform");
        var player = Find<PlayerControl>();
        var animator = player.go_animator.GetComponent<Animator>();
        Game.Play("Left 30");
        // 30 frames of 1/60 s are 0.5 s, and -1.5 is speed 3 over that time; 60 frames to the
        // right then cover 3 units back to 1.5.
        Assert.Equal(-1.5f, player.transform.position.x, 3);
        Assert.True(player.go_animator.transform.localScale.x < 0);
        Assert.Equal(1, animator.floats["run"]);
        Game.Play("Right 60");
        Assert.Equal(1.5f, player.transform.position.x, 3);
        Assert.True(player.go_animator.transform.localScale.x > 0);
    }

    [Fact]
    public void ThePlayerJumpsFromTheGroundOnlyAndNotInTheAir()
    {
        Engine.Load("Platform");
        var player = Find<PlayerControl>();
        Game.Play("UpArrow 10");
        Assert.True(player.transform.position.y > 0);
        Game.Play("UpArrow");
        // The stub has no gravity, so velocity.y keeps the first jump's value; a second impulse
        // through AddForce would add to it.
        Assert.Equal(player.ForceJump, player.GetComponent<Rigidbody2D>().velocity.y);
    }

    [Fact]
    public void TheCameraFollowsThePlayerOnceTwoUnitsAway()
    {
        Engine.Load("Platform");
        var camera = Find<CameraControl>().go_mainCamera.transform;
        // After 30 frames the player is 1.5 units right, and after 60 it is 3, past the two units.
        Game.Play("Right 30");
        Assert.Equal(0, camera.position.x);
        Game.Play("Right 30");
        Assert.True(camera.position.x > 0);
    }

    [Fact]
    public void TheEnemyWandersAndTurnsEveryThreeSeconds()
    {
        Engine.Load("Platform");
        var enemy = Find<MachineState>().transform;
        // 170 frames is about 2.83 s; 60 more reach about 3.83 s.
        Game.Play("170");
        float before = enemy.position.x;
        Assert.True(before > 10);
        Game.Play("60");
        Assert.True(enemy.position.x < before);
    }

    [Fact]
    public void TheEnemyWalksTowardsAPlayerWithinDistForAtack()
    {
        Engine.Load("Platform");
        var enemy = Find<MachineState>().transform;
        // 120 frames at speed 3 take the player to x 6.
        Game.Play("Right 120");
        float before = enemy.position.x;
        Game.Play("30");
        Assert.True(enemy.position.x < before);
    }

    [Fact]
    public void TheTeleportLoadsTheTileGame()
    {
        Engine.Load("Platform");
        // At x 10 the player's box misses the teleport, which spans x 14.5 to 15.5; 100 more
        // frames reach x 15 and overlap it.
        Game.Play("Right 200");
        Assert.Equal("Platform", Engine.scene);
        Game.Play("Right 100");
        Assert.Equal("Main", Engine.scene);
    }
}
