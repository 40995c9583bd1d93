/*
 * Drives the example's board through whole frames with scripted keys and checks what its texts and
 * marker objects show afterwards. Each test builds its own board, runs the start frame in the
 * constructor, and presses keys one frame each with no time passing. Disposal destroys the board,
 * so the next test's frames run only its own components. Time advances only where a test passes
 * seconds to RunFrame itself, to let timed changes come due.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// Input and the singletons are shared: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays on a fresh scene, the example's own, through the stand-in's frame loop.
public class GameTests : IDisposable
{
    /// <summary>
    /// xUnit creates a new instance for each test, so every test builds a fresh board.
    /// </summary>
    private readonly Board board = Board.Build();

    public GameTests()
    {
        Engine.RunFrame(null, 0);
    }

    public void Dispose()
    {
        // Without this, earlier tests' components would stay in the engine's static lists and keep
        // running Update on later tests' key presses.
        board.Destroy();
    }

    private void Press(params KeyCode[] keys)
    {
        foreach (KeyCode key in keys)
        {
            // Zero seconds leave every pending wait where it is, so only the key decides what the
            // frame does.
            Engine.RunFrame(key, 0);
        }
    }

    private string[] Row(int index)
    {
        // An inactive text reads as "inactive", which tells a hidden field apart from an empty
        // one.
        return board.rows[index].Select(text => text.gameObject.activeSelf ? text.text : "inactive").ToArray();
    }

    private string Xes(List<GameObject> xes)
    {
        return string.Concat(xes.Select(x => x.activeSelf ? "x" : "-"));
    }

    [Fact]
    public void GameStartsAtRoundOneWithTheFirstQuestionHidden()
    {
        Assert.Equal("1", board.round_number.text);
        Assert.Equal("F", board.phase.text);
        Assert.Equal(new[] { "1", "....................................", "" }, Row(0));
        Assert.Equal("....................................", Row(2)[1]);
        Assert.Equal(new[] { "inactive", "inactive", "inactive" }, Row(3));
        Assert.Equal("inactive", Row(4)[1]);
    }

    [Fact]
    public void LAndRPickTheAnsweringTeam()
    {
        Press(KeyCode.L);
        Assert.True(board.left_answering.activeSelf);
        Assert.False(board.right_answering.activeSelf);

        Press(KeyCode.R);
        Assert.False(board.left_answering.activeSelf);
        Assert.True(board.right_answering.activeSelf);
    }

    [Fact]
    public void NumberRevealsItsAnswerAndCountsItsPointsOnce()
    {
        Press(KeyCode.Alpha2, KeyCode.Alpha2);
        Assert.Equal(new[] { "2", "Blue", "30" }, Row(1));
        Assert.Equal("30", board.round_points.text);

        Press(KeyCode.Alpha4);
        Assert.Equal("30", board.round_points.text);
        Assert.Equal("inactive", Row(3)[1]);
    }

    [Fact]
    public void XMarksBigXWhileFightingAndSmallXesWhileAnsweringUntilTheOtherTeamSteals()
    {
        Press(KeyCode.L, KeyCode.X);
        Assert.Equal("---x", Xes(board.left_xes));
        Press(KeyCode.R, KeyCode.X);
        Assert.Equal("----", Xes(board.left_xes));
        Assert.Equal("---x", Xes(board.right_xes));

        Press(KeyCode.RightArrow, KeyCode.X, KeyCode.X);
        Assert.Equal("xx--", Xes(board.right_xes));
        Press(KeyCode.X);
        Assert.Equal("xxx-", Xes(board.right_xes));
        // After 1.9 seconds the three Xes still show; another 0.2, making 2.1 in all, clears them,
        // so the clearing comes due between those totals.
        Engine.RunFrame(null, 1.9f);
        Assert.Equal("xxx-", Xes(board.right_xes));
        Engine.RunFrame(null, 0.2f);
        Assert.Equal("----", Xes(board.right_xes));

        Press(KeyCode.L, KeyCode.X);
        Assert.Equal("---x", Xes(board.left_xes));
    }

    [Fact]
    public void RightArrowGoesThroughThePhasesToTheNextRound()
    {
        Press(KeyCode.Alpha1, KeyCode.RightArrow);
        Assert.Equal("A", board.phase.text);
        Press(KeyCode.RightArrow);
        Assert.Equal("R", board.phase.text);
        Press(KeyCode.RightArrow);
        Assert.Equal("F", board.phase.text);
        Assert.Equal("2", board.round_number.text);
        Assert.Equal("0", board.round_points.text);
        Assert.Equal(new[] { "5", "....................................", "" }, Row(4));
        Press(KeyCode.Alpha5);
        Assert.Equal("Parrot", Row(4)[1]);
    }

    [Fact]
    public void NextRoundStartsWithNoMistakes()
    {
        Press(KeyCode.R, KeyCode.RightArrow, KeyCode.X, KeyCode.RightArrow, KeyCode.RightArrow);
        // Two seconds let the pending timed changes come due before the Xes are checked.
        Engine.RunFrame(null, 2);
        Assert.Equal("----", Xes(board.right_xes));

        Press(KeyCode.RightArrow, KeyCode.X, KeyCode.X);
        Assert.Equal("xx--", Xes(board.right_xes));
    }

    [Fact]
    public void WAwardsTheRoundsPointsToTheAnsweringTeamOnceAndOnlyWhenRevealing()
    {
        // W pressed at this point leaves the right team's score at 0; after two more RightArrow
        // presses, pressing W twice adds the 70 only once.
        Press(KeyCode.R, KeyCode.Alpha1, KeyCode.Alpha3, KeyCode.W);
        Assert.Equal("0", board.right_points.text);

        Press(KeyCode.RightArrow, KeyCode.RightArrow, KeyCode.W, KeyCode.W);
        Assert.Equal("70", board.right_points.text);
        Assert.Equal("0", board.left_points.text);
    }
}
