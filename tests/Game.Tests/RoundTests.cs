/*
 * Plays rounds through Play and checks gameplay by physics arithmetic. Tests start a round with
 * the StartRoundButton, place the sleeping ball with Play.HoldBallAt, and run frames or clicks by
 * typed commands. Velocities are compared with forces times ForceStep. Frame matches the 1/60 s
 * that SceneManager.RunFrame advances at a timeScale of 1, so timed checks count frames and scale
 * them by 0.8 while the wall interaction slows time. Pool objects taken with PoolModule.Reuse are
 * dropped on the ball so that the next frame touches them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class RoundTests
{
    const float Frame = 1 / 60f;
    // A force that a script adds acts over one fixed physics step.
    const float ForceStep = 0.02f;

    static MainController StartRound(string storedPrefs = "")
    {
        MainController game = Play.Start(storedPrefs);
        Play.Type("press StartRoundButton");
        return game;
    }

    static Vector2 Velocity(Player player)
    {
        return player.GetComponent<Rigidbody2D>().velocity;
    }

    /// <summary>
    /// Each axis may differ by up to 0.01, through xUnit's float overload with a tolerance.
    /// </summary>
    static void AssertNear(Vector2 expected, Vector2 actual)
    {
        Assert.Equal(expected.x, actual.x, 0.01f);
        Assert.Equal(expected.y, actual.y, 0.01f);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void StartRoundButtonEntersPlayModeAndKicksTheBallFromItsStart(bool hints)
    {
        MainController game = Play.Start();
        if (!hints)
        {
            Play.Type("press HintsToggle");
        }

        Play.Type("press StartRoundButton");
        Player player = game.PlaygroundInstance.Player;

        Assert.Equal(GameState.Playmode, game.MainStateMachine.GameState);
        Assert.Equal(CamState.playmode, game.CameraController.CamState);
        Assert.Same(game.UISystem.PlaygroundUI, game.MainStateMachine.ActiveUI);
        Assert.True(game.UISystem.PlaygroundUI.gameObject.activeInHierarchy);
        Assert.Equal(player.PlayerStartPosition, player.transform.position);
        Assert.Equal(PlayerState.free, player.PlayerState);
        // Only the size of the x speed is checked, so the kick may go either way, from
        // 4·2·100·0.02 = 16 up to 5·3·100·0.02 = 30.
        Assert.InRange(Math.Abs(Velocity(player).x), 4 * 2 * 100 * ForceStep, 5 * 3 * 100 * ForceStep);
        // The true case presses nothing and still expects the JumpHint, so hints must start on.
        Assert.Equal(hints, game.UISystem.PopupsUI.JumpHint.gameObject.activeSelf);
    }

    [Fact]
    public void ClimbingBuildsWallsSpawnsObjectsAndSetsMarksAroundTheBuildPointer()
    {
        MainController game = StartRound();
        BuildPointer buildPointer = game.PlaygroundInstance.BuildPointer;
        float pointerBefore = buildPointer.transform.position.y;

        Play.Type("frames 1");

        // At the round's start one frame raises the build pointer by 0.01.
        Assert.Equal(pointerBefore + 0.01f, buildPointer.transform.position.y, 0.001f);

        // Holding the ball at 2, 4, … up to 400 for one frame each, 200 frames in all, climbs it
        // step by step.
        for (int height = 2; height <= 400; height += 2)
        {
            Play.HoldBallAt(game, new Vector3(0, height, 0));
            Play.Type("frames 1");
        }
        float pointer = buildPointer.transform.position.y;
        WallController walls = game.PlaygroundInstance.WallBuildController;

        // The pointer ends between 400 and 415. Walls on both sides must reach at least 149 above
        // it, no wall may start more than 151 below it, and the list must count as many walls as
        // are active.
        Assert.InRange(pointer, 400, 415);
        Assert.True(walls.lastBuildWallOnTheRightSide.ConstructionParameters.HighestPointY >= pointer + 149);
        Assert.True(walls.lastBuildWallOnTheLeftSide.ConstructionParameters.HighestPointY >= pointer + 149);
        Assert.All(walls.Walls, wall => Assert.True(wall.ConstructionParameters.YPosition >= pointer - 151));
        Assert.Equal(walls.Walls.Count, Play.Active<Wall>().Count);
        var spawned = new List<PoolableObject>(Play.Active<Point>());
        spawned.AddRange(Play.Active<Diamond>());
        Assert.NotEmpty(spawned);
        // Spawned points and diamonds must lie from max(20, pointer − 151) to pointer + 170, so a
        // pointer at 405 gives 254 to 575.
        Assert.All(spawned, spawn => Assert.InRange(spawn.transform.position.y, Math.Max(20, pointer - 151), pointer + 170));
        List<HeightMark> marks = Play.Active<HeightMark>();
        Assert.NotEmpty(marks);
        // string.Empty + y is the float's own ToString, so a mark at 350 must read "350".
        Assert.All(marks, mark => Assert.Equal(string.Empty + mark.transform.position.y, mark.Text.text));
        // Marks sit on multiples of 50, at most 251 below the pointer.
        Assert.All(marks, mark => Assert.True(mark.transform.position.y % 50 == 0 && mark.transform.position.y >= pointer - 251));
    }

    [Fact]
    public void WallContactOpensTheKickPointerAndAClickKicksAlongIt()
    {
        MainController game = StartRound();
        Player player = game.PlaygroundInstance.Player;

        // The ball gets at most 120 frames, 2 s, to reach a wall and open the interaction.
        Assert.True(Play.FramesUntil(() => player.InteractionState == InteractionState.on, 120));
        KickPointer kickPointer = GameObject.Find("KickPointer(Clone)").GetComponent<KickPointer>();
        Vector2 aimBefore = kickPointer.GetPointerVector();
        Play.Type("frames 3");

        // Three frames into the interaction, time must run at 0.8, the pointer must sit on the
        // ball in x and y, and its aim must have changed.
        Assert.Equal(0.8f, Time.timeScale);
        Assert.Equal((Vector2)player.transform.position, (Vector2)kickPointer.transform.position);
        Assert.NotEqual(aimBefore, kickPointer.GetPointerVector());

        Vector2 before = Velocity(player);
        Play.Type("click 540 960");
        // The click frame starts at timeScale 0.8, so its step is 0.8/60 ≈ 0.0133 s. Gravity takes
        // about 0.131 off y, the kick adds the aim times 100·0.02 = 2, and time is back at 1
        // afterwards.
        float deltaTime = 0.8f * Frame;

        AssertNear(before + new Vector2(0, -9.81f * deltaTime) + kickPointer.GetPointerVector() * (100 * ForceStep), Velocity(player));
        Assert.Equal(InteractionState.off, player.InteractionState);
        Assert.False(kickPointer.gameObject.activeSelf);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void WithoutAClickTheWallInteractionEndsAfterSixTenthsOfASecond()
    {
        MainController game = StartRound();
        Player player = game.PlaygroundInstance.Player;
        Assert.True(Play.FramesUntil(() => player.InteractionState == InteractionState.on, 120));
        float begun = Time.time;

        Assert.True(Play.FramesUntil(() => player.InteractionState == InteractionState.off, 100));

        // The interaction ends after 0.6 s. FramesUntil checks only between frames, so one slowed
        // frame (≈0.0133 s) plus 0.001 is allowed past that.
        Assert.InRange(Time.time - begun, 0.6f, 0.6f + 0.8f * Frame + 0.001f);
        Assert.Null(GameObject.Find("KickPointer(Clone)"));
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void ClicksWhenThePointerAimsUpAndAwayFromTheWallClimbPastFiftyBetweenTheWalls()
    {
        MainController game = StartRound();
        Player player = game.PlaygroundInstance.Player;
        float widest = 0;

        // Over up to 3000 frames, it clicks only while a pointer exists, its aim has y above 8,
        // and its x has the opposite sign to the ball's x. A missing pointer gives a zero aim and
        // no click. MaxHeight must pass 50 with the ball never further than 25 from x = 0.
        Assert.True(Play.FramesUntil(() =>
        {
            GameObject pointer = GameObject.Find("KickPointer(Clone)");
            Vector2 aim = pointer == null ? Vector2.zero : pointer.GetComponent<KickPointer>().GetPointerVector();
            if (aim.y > 8 && aim.x * player.transform.position.x < 0)
            {
                Play.Type("click 540 960");
            }
            widest = Math.Max(widest, Math.Abs(player.transform.position.x));
            return game.PlaygroundInstance.GameplayController.MaxHeight > 50;
        }, 3000));
        Assert.InRange(widest, 0, 25);
    }

    /// <summary>
    /// Each point is taken from the pool, put on the ball, and followed by one frame so that the
    /// ball touches it; the list keeps the order of touching.
    /// </summary>
    static List<Point> TouchPoints(MainController game, Player player, int count)
    {
        var points = new List<Point>();
        for (int i = 0; i < count; i++)
        {
            Point point = (Point)game.PoolModule.Reuse(game.PrefabCollection.PointPrefab);
            point.transform.position = player.transform.position;
            points.Add(point);
            Play.Type("frames 1");
        }
        return points;
    }

    [Fact]
    public void TouchingPointsCatchesAtMostThreeThatFollowTheBallAndStrengthenKicks()
    {
        MainController game = StartRound();
        Player player = Play.HoldBallAt(game, new Vector3(0, 12, 0));

        List<Point> points = TouchPoints(game, player, 4);
        Vector3 fourth = points[3].transform.position;
        // Moving the ball to 30 and running 120 frames tests whether the caught points follow it.
        Play.HoldBallAt(game, new Vector3(0, 30, 0));
        Play.Type("frames 120");

        for (int i = 0; i < 3; i++)
        {
            // The first three points must be on layer 8 and within 6 of the ball, while the fourth
            // stays on layer 1 at the spot where it was placed.
            Assert.Equal(8, points[i].gameObject.layer);
            Vector3 offset = points[i].transform.position - player.transform.position;
            Assert.True(offset.x * offset.x + offset.y * offset.y < 6 * 6);
        }
        Assert.Equal(1, points[3].gameObject.layer);
        Assert.Equal(fourth, points[3].transform.position);
        Assert.True(game.UISystem.PopupsUI.SkillHint.gameObject.activeSelf);
        Assert.Equal("RRL", game.UISystem.PopupsUI.SkillHint.GetComponent<Animator>().lastTrigger);

        Play.HoldBallAt(game, new Vector3(0, 30, 0));
        // With three points, a kick along (1, 0) must give (100 + 3·10)·0.02 = 2.6 in x, so each
        // point adds 10 to a base of 100.
        player.LaunchKick(new Vector2(1, 0));

        AssertNear(new Vector2((100 + 3 * 10) * ForceStep, 0), Velocity(player));
    }

    [Fact]
    public void DoubleClickWithAPointJumpsTowardTheClickAndSpendsIt()
    {
        MainController game = StartRound();
        Player player = Play.HoldBallAt(game, new Vector3(0, 12, 0));
        Point point = TouchPoints(game, player, 1)[0];
        Play.HoldBallAt(game, new Vector3(0, 12, 0));

        // Two clicks on the same pixel make the double click.
        Play.Type("click 540 1400", "click 540 1400");
        Ray ray = Camera.main.ScreenPointToRay(new Vector3(540, 1400, 0));
        // The ray from that pixel meets the z = 0 plane at t = −origin.z / direction.z; for
        // example, an origin z of −10 and a direction z of 1 give t = 10.
        Vector3 target = ray.origin + ray.direction * (-ray.origin.z / ray.direction.z);

        // The jump is the offset from the ball at (0, 12) to that point times 50·0.02 = 1, so the
        // velocity equals the offset, and the point is used up.
        AssertNear((Vector2)(target - new Vector3(0, 12, 0)) * (50 * ForceStep), Velocity(player));
        Assert.False(point.gameObject.activeSelf);

        Play.HoldBallAt(game, new Vector3(0, 12, 0));
        // No point is left, so a second double click must not move the still ball.
        Play.Type("click 540 1400", "click 540 1400");

        Assert.Equal(Vector2.zero, Velocity(player));
    }

    [Fact]
    public void DiamondHitPushesTheBallAwayAndPlaysTheDiamondAndBallEffects()
    {
        MainController game = StartRound();
        Player player = Play.HoldBallAt(game, new Vector3(0, 12, 0));
        var diamond = (Diamond)game.PoolModule.Reuse(game.PrefabCollection.DiamondPrefab);
        // The diamond sits 0.8 to the right of the ball and 0.4 above it.
        diamond.transform.position = new Vector3(0.8f, 12.4f, 0);

        Play.Type("frames 1");

        // The ball is pushed along the reversed offset (−0.8, −0.4) times 500·0.02 = 10, which is
        // (−8, −4).
        AssertNear(new Vector2(-0.8f, -0.4f) * (500 * ForceStep), Velocity(player));
        Assert.True(diamond.animation.isPlaying);
        ParticleSystem particles = player.GetComponent<ParticleSystem>();
        Assert.True(particles.isPlaying);
        Assert.Equal(new Color(1, 0.6f, 0.1f, 1), particles.main.startColor);
        Assert.Equal("KickBox", player.PlayerGraphics.GetComponent<Animator>().lastState);
    }

    [Fact]
    public void FloorContactGivesANewStartKickOnlyWhileFree()
    {
        MainController game = Play.Start();
        // In the menu, a ball on the floor at 0.2 must get no kick.
        Player player = Play.HoldBallAt(game, new Vector3(0, 0.2f, 0));
        Play.Type("frames 1");

        Assert.Equal(Vector2.zero, Velocity(player));

        // Once the round has started and a frame has run, the ball put back on the floor must get
        // a start kick in the same range of 16 to 30.
        Play.Type("press StartRoundButton", "frames 1");
        Play.HoldBallAt(game, new Vector3(0, 0.2f, 0));
        Play.Type("frames 1");

        Assert.InRange(Math.Abs(Velocity(player).x), 4 * 2 * 100 * ForceStep, 5 * 3 * 100 * ForceStep);
    }

    [Fact]
    public void PlayScreenShowsTheRoundsMaximumHeightAsAWholeNumber()
    {
        MainController game = StartRound();
        // The highest point, 12.6, must show as 13, and dropping to 8 afterwards must not lower
        // it.
        Play.HoldBallAt(game, new Vector3(0, 12.6f, 0));
        Play.Type("frames 1");
        Play.HoldBallAt(game, new Vector3(0, 8, 0));
        Play.Type("frames 1");

        Assert.Equal("13", game.UISystem.PlaygroundUI.Score.text);
    }

    [Fact]
    public void EachStageRaisesTheDiamondRatioUpToFourAndThePointerStep()
    {
        MainController game = StartRound();
        GameplayController gameplay = game.PlaygroundInstance.GameplayController;
        // At a height of 60 the diamond ratio must be 2 and the pointer step 0.025; at 1010 they
        // must have risen to 4 and 0.07.
        Play.HoldBallAt(game, new Vector3(0, 60, 0));
        Play.Type("frames 3");

        Assert.Equal(2, gameplay.BlockSpawnRatio);
        Assert.Equal(0.025f, gameplay.buildPointerHeightIncrementValue, 0.0001f);

        Play.HoldBallAt(game, new Vector3(0, 1010, 0));
        Play.Type("frames 5");

        Assert.Equal(4, gameplay.BlockSpawnRatio);
        Assert.Equal(0.07f, gameplay.buildPointerHeightIncrementValue, 0.0001f);
    }

    [Fact]
    public void FallingBehindEndsTheRoundWithItsScoreAndRebuildsTheLevel()
    {
        // The stored best is 10. The ball catches one point at 30 and is then put at −36, and a
        // single frame must end the round.
        MainController game = StartRound("HighestScore=10\n");
        PopupsUI popups = game.UISystem.PopupsUI;
        GameMenuUI gameMenu = game.UISystem.GameMenuUI;
        Player player = Play.HoldBallAt(game, new Vector3(0, 30, 0));
        Point caught = TouchPoints(game, player, 1)[0];
        Play.HoldBallAt(game, new Vector3(0, -36, 0));

        // With a max of 1, FramesUntil runs at most one frame before its final check.
        Assert.True(Play.FramesUntil(() => game.MainStateMachine.GameState == GameState.GameMenu, 1));

        Assert.Equal("FLASH", popups.Flash.GetComponent<Animator>().lastTrigger);
        Assert.True(popups.NewHighScoreText.gameObject.activeSelf);
        Assert.Equal("30", popups.NewHighScoreValue.text.text);
        // Because 30 beats the stored 10, it must be written to the prefs file and shown both as
        // the new high score and in the menu. The rebuilt level must have a wall starting below
        // 20, and the caught point must be put away.
        Assert.Contains("HighestScore=30", File.ReadAllText(Play.PrefsFile));
        Assert.Equal("30", gameMenu.HighestScore.text);
        Assert.Same(gameMenu, game.MainStateMachine.ActiveUI);
        Assert.Contains(game.PlaygroundInstance.WallBuildController.Walls, wall => wall.ConstructionParameters.YPosition < 20);
        Assert.False(popups.ScoreText.gameObject.activeSelf);
        Assert.False(caught.gameObject.activeSelf);

        Play.Type("press StartRoundButton");

        // A second round left alone must end within 10000 frames, ScoreText must show its score of
        // 0 to 29, and the best must stay 30.
        Assert.True(Play.FramesUntil(() => game.MainStateMachine.GameState == GameState.GameMenu, 10000));
        Assert.True(popups.ScoreText.gameObject.activeSelf);
        Assert.InRange(int.Parse(popups.ScoreText.text.text), 0, 29);
        Assert.Equal("30", gameMenu.HighestScore.text);
    }
}
