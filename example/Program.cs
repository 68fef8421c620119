/*
 * Builds a hockey rink of GameObjects (puck, defensive zone, boards, two nets and two paddles),
 * sends Start to them once, then drives the scripts from standard input, one command per line.
 * Main owns the read loop, and Run turns each line into an axis value, a puck move, a trigger on
 * the boards or a run of frames. Send walks the shared rink array, so every object gets each
 * message in the same order.
 */
using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The start: does the engine's part for the scripts. It builds the rink that a scene would hold, sends
/// Start to every object, then reads one command a line until the input ends.
/// </summary>
public class Program
{
    /// <summary>
    /// An axis command accepts only these names, matched exactly, case included.
    /// </summary>
    private static readonly string[] axisNames = { "Horizontal", "Vertical", "HorizontalPlayer2", "VerticalPlayer2" };
    private static readonly string usage = "usage: AXIS VALUE (AXIS: " + string.Join(", ", axisNames) + ") | puck X Y | enter NAME | step N";

    private static GameObject puck;
    private static GameObject boards;
    private static GameObject[] paddles;
    private static GameObject[] rink;

    public static void Main(string[] args)
    {
        puck = Make("Puck", "Puck", 0, 0);
        GameObject defensiveZone = Make("DefensiveZone", "DefensiveZone", -70, 0);
        boards = Make("Boards", "Untagged", 0, 0);
        boards.AddComponent<BoardsScript>();
        GameObject net1 = Make("Net1", "Untagged", 85, 0);
        net1.AddComponent<NetScript>().myPlayerNumber = MyConstants.PlayerNumbers.PLAYER1;
        GameObject net2 = Make("Net2", "Untagged", -85, 0);
        net2.AddComponent<NetScript>().myPlayerNumber = MyConstants.PlayerNumbers.PLAYER2;
        GameObject paddle1 = Make("Paddle1", "Paddle", 60, 0);
        paddle1.AddComponent<PaddleScript>().myPlayerNumber = MyConstants.PlayerNumbers.PLAYER1;
        paddle1.AddComponent<PaddleV2Script>();
        GameObject paddle2 = Make("Paddle2", "Paddle", -60, 0);
        PaddleScript paddleScript2 = paddle2.AddComponent<PaddleScript>();
        paddleScript2.myPlayerNumber = MyConstants.PlayerNumbers.PLAYER2;
        // The second paddle has its AI flag set unless some command-line argument is exactly
        // "two-players".
        paddleScript2.isAIPaddle = Array.IndexOf(args, "two-players") < 0;

        paddles = new GameObject[] { paddle1, paddle2 };
        rink = new GameObject[] { puck, defensiveZone, boards, net1, net2, paddle1, paddle2 };
        // Start goes out only after rink is filled, because Send walks that array; an object left
        // out of it would never be started or stepped.
        Send("Start");

        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // Empty entries are dropped, so repeated spaces are harmless; a blank line yields no
            // words and prints the usage.
            if (!Run(line.Split(' ', StringSplitOptions.RemoveEmptyEntries)))
            {
                Console.WriteLine(usage);
            }
        }
    }

    private static GameObject Make(string name, string tag, float x, float y)
    {
        GameObject gameObject = new GameObject(name);
        gameObject.tag = tag;
        gameObject.transform.position = new Vector3(x, y, 0);
        // Every object gets a Collider2D, so the enter command always has one to hand to the
        // boards.
        gameObject.AddComponent<Collider2D>();
        return gameObject;
    }

    private static void Send(string methodName)
    {
        foreach (GameObject gameObject in rink)
        {
            gameObject.SendMessage(methodName);
        }
    }

    /// <summary>
    /// Runs one command; false when the line can't be read.
    /// </summary>
    private static bool Run(string[] words)
    {
        float x;
        float y;
        int frames;
        if (words.Length == 2 && Array.IndexOf(axisNames, words[0]) >= 0 && TryNumber(words[1], out x))
        {
            // The value stays set across later steps until another command for the same axis
            // changes it, as a held key would.
            Input.SetAxis(words[0], x);
        }
        else if (words.Length == 3 && words[0] == "puck" && TryNumber(words[1], out x) && TryNumber(words[2], out y))
        {
            puck.transform.position = new Vector3(x, y, 0);
        }
        else if (words.Length == 2 && words[0] == "enter" && Array.Find(rink, gameObject => gameObject.name == words[1]) is GameObject entering)
        {
            // Array.Find gives null for a name not in the rink, so the pattern fails and the usage
            // is printed; "enter Puck" hands the puck's collider to the boards.
            boards.SendMessage("OnTriggerEnter2D", entering.GetComponent<Collider2D>());
        }
        else if (words.Length == 2 && words[0] == "step" && int.TryParse(words[1], out frames))
        {
            // Each object gets Update before any gets FixedUpdate within a frame; "step 0" runs no
            // frames but still prints the paddles.
            for (int frame = 0; frame < frames; frame++)
            {
                Send("Update");
                Send("FixedUpdate");
            }
            foreach (GameObject paddle in paddles)
            {
                // Only the first paddle carries a PaddleV2Script, so this is null for the second
                // paddle and its line has no speed.
                PaddleV2Script paddleV2 = paddle.GetComponent<PaddleV2Script>();
                Console.WriteLine(paddle.name + " position " + paddle.transform.position
                    + " velocity " + paddle.GetComponent<PaddleScript>().getVelocity()
                    + (paddleV2 == null ? "" : " speed " + paddleV2.getVelocity().ToString("F2", CultureInfo.InvariantCulture)));
            }
        }
        else
        {
            return false;
        }
        return true;
    }

    private static bool TryNumber(string word, out float number)
    {
        // Invariant culture reads "0.5" the same on every locale; Float allows a sign, a decimal
        // point, an exponent and surrounding spaces.
        return float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out number);
    }
}
