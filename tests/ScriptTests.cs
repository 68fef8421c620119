/*
 * Joins the scripts to GameObjects as a scene would, then checks frame by frame where the paddles
 * end up, what velocity they report and what the boards print. Each test builds its own objects
 * through Make and MakePaddle, drives them through Input axes and Frame, and compares positions to
 * three decimal places.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// The scripts joined as a scene joins them. One class, since the engine stand-in's state is static.
/// </summary>
public class ScriptTests
{
    /// <summary>
    /// xUnit makes a new instance for each test, so this clears all four axes before every test;
    /// Input keeps them in a static dictionary, and a held axis would otherwise carry into the next
    /// test.
    /// </summary>
    public ScriptTests()
    {
        foreach (string axisName in new string[] { "Horizontal", "Vertical", "HorizontalPlayer2", "VerticalPlayer2" })
        {
            Input.SetAxis(axisName, 0);
        }
    }

    private static GameObject Make(string tag, float x, float y)
    {
        GameObject gameObject = new GameObject(tag);
        gameObject.tag = tag;
        gameObject.transform.position = new Vector3(x, y, 0);
        gameObject.AddComponent<Collider2D>();
        return gameObject;
    }

    /// <summary>
    /// Player number and AI flag are set before Start is sent, so Start runs with them already in
    /// place.
    /// </summary>
    private static PaddleScript MakePaddle(MyConstants.PlayerNumbers player, float x, float y, bool isAIPaddle)
    {
        PaddleScript paddle = Make("Paddle", x, y).AddComponent<PaddleScript>();
        paddle.myPlayerNumber = player;
        paddle.isAIPaddle = isAIPaddle;
        paddle.gameObject.SendMessage("Start");
        return paddle;
    }

    /// <summary>
    /// One frame is Update then FixedUpdate, the same order the program's step command uses.
    /// </summary>
    private static void Frame(Component script)
    {
        script.gameObject.SendMessage("Update");
        script.gameObject.SendMessage("FixedUpdate");
    }

    private static void AssertAt(Component script, float x, float y)
    {
        Assert.Equal(x, script.transform.position.x, 3);
        Assert.Equal(y, script.transform.position.y, 3);
    }

    /// <summary>
    /// From x 20 the first held frame moves 2, then each later frame moves 3 on each held axis:
    /// 22,0 then 25,-2 then 28,-5. The reported velocity is a unit direction, about 0.707 on each
    /// axis diagonally, and becomes zero on release.
    /// </summary>
    [Fact]
    public void Player1PaddleStepGrowsWhileHeldAndStopsOnRelease()
    {
        PaddleScript paddle = MakePaddle(MyConstants.PlayerNumbers.PLAYER1, 20, 0, false);
        Input.SetAxis("Horizontal", 1);
        Frame(paddle);
        AssertAt(paddle, 22, 0);
        Assert.Equal(new Vector3(1, 0, 0), paddle.getVelocity());

        Input.SetAxis("Vertical", -1);
        Frame(paddle);
        AssertAt(paddle, 25, -2);
        Frame(paddle);
        AssertAt(paddle, 28, -5);
        Assert.Equal(0.707f, paddle.getVelocity().x, 3);
        Assert.Equal(-0.707f, paddle.getVelocity().y, 3);

        Input.SetAxis("Horizontal", 0);
        Input.SetAxis("Vertical", 0);
        Frame(paddle);
        AssertAt(paddle, 28, -5);
        Assert.Equal(Vector3.zero, paddle.getVelocity());
    }

    [Fact]
    public void Player2PaddleMovesOnItsOwnAxesOnly()
    {
        // The first player's axes are held here and must leave this paddle at -20,0; only the
        // Player2 axes move it.
        PaddleScript paddle = MakePaddle(MyConstants.PlayerNumbers.PLAYER2, -20, 0, false);
        Input.SetAxis("Horizontal", 1);
        Input.SetAxis("Vertical", 1);
        Frame(paddle);
        AssertAt(paddle, -20, 0);

        Input.SetAxis("HorizontalPlayer2", -1);
        Input.SetAxis("VerticalPlayer2", 1);
        Frame(paddle);
        AssertAt(paddle, -22, 2);
    }

    [Fact]
    public void PaddlesStayOnTheirHalfInsideTheCorners()
    {
        // x, y placed; x, y kept, for PLAYER1; PLAYER2 is the mirror in x.
        float[][] cases =
        {
            new float[] { 0, 0, 7, 0 },
            new float[] { 100, 0, 81, 0 },
            new float[] { 50, 100, 50, 42 },
            new float[] { 76.5f, -100, 76.5f, -42 },
            new float[] { 77.5f, 100, 77.5f, 42 },
            new float[] { 78.5f, -100, 78.5f, -41 },
            new float[] { 79.5f, 100, 79.5f, 40 },
            new float[] { 80.5f, -100, 80.5f, -39 },
            new float[] { 90, 100, 81, 38 },
            new float[] { 81, -100, 81, -38 },
        };
        // Each row is read as placed x, placed y, expected x, expected y. A paddle placed at 0 is
        // pushed out to x 7, and one placed at 100 is held at 81. Toward the end the y limit
        // shrinks from 42 down to 38.
        foreach (float[] c in cases)
        {
            PaddleScript paddle1 = MakePaddle(MyConstants.PlayerNumbers.PLAYER1, c[0], c[1], false);
            PaddleScript paddle2 = MakePaddle(MyConstants.PlayerNumbers.PLAYER2, -c[0], c[1], false);
            Frame(paddle1);
            Frame(paddle2);
            AssertAt(paddle1, c[2], c[3]);
            AssertAt(paddle2, -c[2], c[3]);
        }
    }

    [Fact]
    public void AIPaddleChasesThePuckOnItsSideAndFallsBackToTheZonePastTheLine()
    {
        // The puck starts on the negative-x side, and the AI paddle steps from -60,0 to -56,1.
        // Once the puck moves to positive x, the expected position becomes -57.4,4, with the
        // defensive zone at -70,0.
        GameObject puck = Make("Puck", -20, 10);
        Make("DefensiveZone", -70, 0);
        PaddleScript paddle = MakePaddle(MyConstants.PlayerNumbers.PLAYER2, -60, 0, true);
        Frame(paddle);
        AssertAt(paddle, -56, 1);

        puck.transform.position = new Vector3(20, 31, 0);
        Frame(paddle);
        AssertAt(paddle, -57.4f, 4);
    }

    [Fact]
    public void PaddleV2VelocityIsTheDistanceMovedInOneStep()
    {
        // After the first frame the speed is 0 because the paddle has not moved; a jump from 3,4
        // to the origin then reads as 5, since the square root of 9 plus 16 is 5.
        PaddleV2Script paddle = Make("Paddle", 3, 4).AddComponent<PaddleV2Script>();
        paddle.gameObject.SendMessage("Start");
        Frame(paddle);
        Assert.Equal(0, paddle.getVelocity());

        paddle.transform.position = new Vector3(0, 0, 0);
        Frame(paddle);
        Assert.Equal(5, paddle.getVelocity(), 3);
    }

    [Fact]
    public void BoardsLogWhatEntersThem()
    {
        GameObject boards = new GameObject("Boards");
        boards.AddComponent<BoardsScript>();
        // Console output is captured in log and restored in finally, so a failing send cannot
        // leave later output redirected.
        TextWriter standardOutput = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        try
        {
            boards.SendMessage("OnTriggerEnter2D", Make("Paddle", 0, 0).GetComponent<Collider2D>());
            boards.SendMessage("OnTriggerEnter2D", Make("Puck", 0, 0).GetComponent<Collider2D>());
        }
        finally
        {
            Console.SetOut(standardOutput);
        }
        Assert.Equal("PADDLE: collided with boards" + Environment.NewLine + "DERP::Puck" + Environment.NewLine, log.ToString());
    }
}
