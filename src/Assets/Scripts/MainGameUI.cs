/*
 * Writes game values into the scene's text labels and team indicators. GameController calls these
 * methods whenever a score, the round number, the phase or the answering team changes. No method
 * here reads game state; each one only formats the value it is given.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class MainGameUI : MonoBehaviour
{
    // Upper right points
    [SerializeField] private TextMeshProUGUI left_team_points;
    [SerializeField] private TextMeshProUGUI right_team_points;
    [SerializeField] private TextMeshProUGUI current_round_current_points;

    // Upper left round
    [SerializeField] private TextMeshProUGUI round_number;
    [SerializeField] private TextMeshProUGUI which_phase_of_round_symbol;

    // Team symbol
    [SerializeField] private GameObject left_team_is_answering_go;
    [SerializeField] private GameObject right_team_is_answering_go;

    [SerializeField] private List<MainGameAnswer> answer_list = new List<MainGameAnswer>();


    /// <summary>
    /// Replaces the label with the total it is given. The caller keeps the running sum.
    /// </summary>
    public void ActualiseLeftTeamPoints(int value) 
    {
        left_team_points.text = value.ToString();
    }

    public void ActualiseRightTeamPoints(int value) 
    {
        right_team_points.text = value.ToString();
    }

    public void ActualiseCurrentRoundCurrentPoints(int value)
    {
        current_round_current_points.text = value.ToString();
    }

    public void ActualiseRoundNumber(int number)
    {
        round_number.text = number.ToString();
    }

    /// <summary>
    /// Turns exactly one indicator on and the other off. Until the first call, both keep whatever
    /// state the scene starts with.
    /// </summary>
    public void SwitchCurrentlyAnsweringTeam(GameController.AnsweringTeam type)
    {
        if(type == GameController.AnsweringTeam.Left)
        {
            left_team_is_answering_go.SetActive(true);
            right_team_is_answering_go.SetActive(false);
        }
        else if( type == GameController.AnsweringTeam.Right)
        {
            left_team_is_answering_go.SetActive(false);
            right_team_is_answering_go.SetActive(true);
        }
    }

    /// <summary>
    /// Maps each phase to a single letter: F for FightingForQuestion, A for AnsweringQuestion, R
    /// for RevealingRemainingAnswers.
    /// </summary>
    public void SwitchRoundPhase(GameController.GameState state)
    {
        if(state == GameController.GameState.FightingForQuestion)
        {
            which_phase_of_round_symbol.text = "F";
        }
        else if (state == GameController.GameState.AnsweringQuestion)
        {
            which_phase_of_round_symbol.text = "A";
        }
        else if (state == GameController.GameState.RevealingRemainingAnswers)
        {
            which_phase_of_round_symbol.text = "R";
        }
    }
}
