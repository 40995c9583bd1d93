/*
 * Runs the game flow from host key presses. Awake loads every line of the questions file from
 * StreamingAssets into QuestionData objects. Start shows the first question. Each frame, Update
 * reads one key to reveal an answer, mark a wrong guess, pick the answering team, award round
 * points or advance the phase. Round points build up from revealed answers until the host awards
 * them to the current team. The phase cycle FightingForQuestion, AnsweringQuestion,
 * RevealingRemainingAnswers then moves on to the next question. Display goes through MainGameUI,
 * the answer slots, the two X displayers and the AudioController singleton.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class GameController : MonoBehaviour
{
    /// <summary>
    /// Resolved under Application.streamingAssetsPath. Each line of the file describes one question
    /// in the format that QuestionData parses.
    /// </summary>
    const string FILE_WITH_QUESTIONS_NAME = "BririnexHostQuestions.txt";
    /// <summary>
    /// Moved forward only by the right arrow through SwitchToNextGameState. It wraps from
    /// RevealingRemainingAnswers back to FightingForQuestion and loads a new question.
    /// </summary>
    public enum GameState
    {
        FightingForQuestion,
        AnsweringQuestion,
        RevealingRemainingAnswers,
    }
    public enum AnsweringTeam
    {
        Left,
        Right,
    }

    private string file_path;

    [SerializeField] private List<MainGameAnswer> answer_list = new List<MainGameAnswer>();
    [SerializeField] private MainGameUI main_game_UI;

    [SerializeField] private EachTeamXDisplayer left_team_three_x_displayer;
    [SerializeField] private EachTeamXDisplayer right_team_three_x_displayer;

    private List<QuestionData> list_of_questions = new List<QuestionData>();
    private QuestionData current_question;

    private int left_team_current_points;
    private int right_team_current_points;
    /// <summary>
    /// Sum of the point values revealed in this round while not in RevealingRemainingAnswers. It
    /// goes to a team on W and is cleared when the next question loads.
    /// </summary>
    private int current_round_current_points;
    private int round_number = 1;

    /// <summary>
    /// Wrong answers marked during AnsweringQuestion. It also serves as the index of the next small
    /// X to show, so it must stay below the displayer's X count.
    /// </summary>
    private int mistakes_made;
    /// <summary>
    /// Set after the third mistake. While it is true, X shows the big X instead of small ones,
    /// until the round ends in SwitchToNextGameState.
    /// </summary>
    private bool is_enemy_team_trying_to_steal_a_question;

    private GameState game_state;
    private AnsweringTeam currently_answering_team;

    public static GameController Instance { get; private set; }

    /// <summary>
    /// Questions are read here in Awake so the list is filled before Start calls LoadQuestion. A
    /// duplicate controller is destroyed before it loads anything.
    /// </summary>
    private void Awake()
    {
        if (Instance != null && Instance != this)
        {
            Destroy(gameObject);
            return;
        }

        Instance = this;

        DontDestroyOnLoad(gameObject);

        InitializeAnswers();
    }

    private void Start()
    {
        HideAllAnswers();
        LoadQuestion();
        game_state = GameState.FightingForQuestion;
        main_game_UI.ActualiseRoundNumber(round_number);
        main_game_UI.SwitchRoundPhase(game_state);
    }

    /// <summary>
    /// The else-if chain handles at most one key per frame, in the order listed. Keys 1 to 5 reveal
    /// slot key minus one, and only when the current question has at least that many answers.
    /// </summary>
    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Alpha1)) 
        {
            if(1 <= current_question.how_many_answers)
            {
                ShowGivenAnswer(0);
            }
        }
        else if (Input.GetKeyDown(KeyCode.Alpha2)) 
        {
            if (2 <= current_question.how_many_answers)
            {
                ShowGivenAnswer(1);
            }
        }
        else if (Input.GetKeyDown(KeyCode.Alpha3)) 
        {
            if (3 <= current_question.how_many_answers)
            {
                ShowGivenAnswer(2);
            }
        }
        else if (Input.GetKeyDown(KeyCode.Alpha4)) 
        {
            if (4 <= current_question.how_many_answers)
            {
                ShowGivenAnswer(3);
            }
        }
        else if (Input.GetKeyDown(KeyCode.Alpha5)) 
        {
            if (5 <= current_question.how_many_answers)
            {
                ShowGivenAnswer(4);
            }
        }

        else if (Input.GetKeyDown(KeyCode.RightArrow))
        {
            SwitchToNextGameState();
        }

        else if (Input.GetKeyDown(KeyCode.X)) 
        {
            // Steal mode takes priority over the phase. The big X moves to the answering team's
            // side, and the other team's big X is hidden.
            if(is_enemy_team_trying_to_steal_a_question)
            {
                if(currently_answering_team == AnsweringTeam.Left)
                {
                    right_team_three_x_displayer.DisableBigX();
                    left_team_three_x_displayer.EnableBigX();
                }
                else if(currently_answering_team == AnsweringTeam.Right)
                {
                    left_team_three_x_displayer.DisableBigX();
                    right_team_three_x_displayer.EnableBigX();
                }

            }
            else if(game_state == GameState.AnsweringQuestion)
            {
                if (currently_answering_team == AnsweringTeam.Left)
                {
                    // With mistakes_made at 0, 1, then 2, the first, second, then third small X
                    // appears on the answering team's side.
                    left_team_three_x_displayer.EnableGivenX(mistakes_made);
                }
                else
                {
                    right_team_three_x_displayer.EnableGivenX(mistakes_made);
                }

                mistakes_made++;
                // The third mistake resets the count to 0 and starts steal mode. Both teams' small
                // Xs clear after the displayer's 2-second delay.
                if(mistakes_made == 3)
                {
                    mistakes_made = 0;
                    is_enemy_team_trying_to_steal_a_question = true;
                    left_team_three_x_displayer.DisableAllXes();
                    right_team_three_x_displayer.DisableAllXes();

                }

            }
            else if(game_state == GameState.FightingForQuestion)
            {
                if (currently_answering_team == AnsweringTeam.Left)
                {
                    right_team_three_x_displayer.DisableBigX();
                    left_team_three_x_displayer.EnableBigX();
                }
                else if (currently_answering_team == AnsweringTeam.Right)
                {
                    left_team_three_x_displayer.DisableBigX();
                    right_team_three_x_displayer.EnableBigX();
                }

            }

            // The wrong-answer sound plays on every X press, in any phase, even when no mark
            // changes.
            AudioController.Instance.PlayGivenSound(AudioSO.SpecificAudioType.TeamGuessedWrongSound);
        }
        else if (Input.GetKeyDown(KeyCode.W)) 
        {
            // Awarding clears the round total, so a second W press in the same phase adds 0.
            if (game_state == GameState.RevealingRemainingAnswers)
            {
                AwardPointsForCurrentlyAnsweringTeam();
            }
        }
        else if (Input.GetKeyDown(KeyCode.L)) 
        {
            // L and R pick the answering team. This choice decides who gets the X marks and the
            // awarded points.
            currently_answering_team = AnsweringTeam.Left;
            main_game_UI.SwitchCurrentlyAnsweringTeam(currently_answering_team);
            Debug.Log("left");
        }
        else if (Input.GetKeyDown(KeyCode.R)) 
        {
            currently_answering_team = AnsweringTeam.Right;
            main_game_UI.SwitchCurrentlyAnsweringTeam(currently_answering_team);
            Debug.Log("right");
        }
    }

    /// <summary>
    /// Points and the correct-answer sound happen only on the first reveal outside
    /// RevealingRemainingAnswers. For example, pressing 2 twice during AnsweringQuestion on a
    /// 30-point answer adds 30 once. In the reveal phase, ShowAnswer runs without changing the
    /// total.
    /// </summary>
    private void ShowGivenAnswer(int which)
    {
        if (game_state != GameState.RevealingRemainingAnswers)
        {
            if (!answer_list[which].GetIsShown())
            {
                // Play sound
                AudioController.Instance.PlayGivenSound(AudioSO.SpecificAudioType.TeamGuessedRightSound);

                // Actualise points for given round
                current_round_current_points += answer_list[which].GetPointsForAnAnswer();
                main_game_UI.ActualiseCurrentRoundCurrentPoints(current_round_current_points);
            }
        }

        answer_list[which].ShowAnswer();
    }

    private void InitializeAnswers()
    {
        file_path = System.IO.Path.Combine(Application.streamingAssetsPath, FILE_WITH_QUESTIONS_NAME);

        // One QuestionData per line, in file order. That order is the order in which questions are
        // asked.
        List<string> all_lines = System.IO.File.ReadAllLines(file_path).ToList<string>();

        foreach (string line in all_lines)
        {
            QuestionData new_question = new QuestionData(line);
            list_of_questions.Add(new_question);
        }
    }

    /// <summary>
    /// Hides and disables all slots first, so any slot past the new question's answer count stays
    /// hidden. If the list is empty, it logs and leaves the previous current_question in place.
    /// </summary>
    private void LoadQuestion()
    {
        HideAllAnswers();
        DisableAllAnswers();

        if (list_of_questions.Count == 0)
        {
            Debug.Log("Run out of questions");
            return;
        }

        current_question = list_of_questions[0];
        // Removes the first element, so list_of_questions works as a queue.
        list_of_questions.Remove(list_of_questions[0]);

        // Needs how_many_answers to be no larger than the number of slots in answer_list.
        for (int i = 0; i < current_question.how_many_answers; i++)
        {
            answer_list[i].EnableElements();
            answer_list[i].HideAnswer();
            answer_list[i].SetData(current_question.answer_list[i].answer, current_question.answer_list[i].points);
        }
    }

    private void HideAllAnswers()
    {
        foreach (MainGameAnswer answer in answer_list)
        {
            answer.HideAnswer();
        }
    }

    private void DisableAllAnswers()
    {
        foreach (MainGameAnswer answer in answer_list)
        {
            answer.DisableAllElements();
        }
    }

    /// <summary>
    /// Adds the round total to the current team's score, refreshes that team's label, then zeroes
    /// the total.
    /// </summary>
    private void AwardPointsForCurrentlyAnsweringTeam()
    {

        if (currently_answering_team == AnsweringTeam.Left)
        {
            left_team_current_points += current_round_current_points;
            main_game_UI.ActualiseLeftTeamPoints(left_team_current_points);
        }
        else
        {
            right_team_current_points += current_round_current_points;
            main_game_UI.ActualiseRightTeamPoints(right_team_current_points);
        }

        current_round_current_points = 0;
    }

    /// <summary>
    /// Clears and redisplays the round total, then loads the next question into the slots.
    /// </summary>
    private void DoStuffNeededForNextQuestion()
    {
        current_round_current_points = 0;
        main_game_UI.ActualiseCurrentRoundCurrentPoints(current_round_current_points);
        game_state = GameState.FightingForQuestion;
        LoadQuestion();
    }

    /// <summary>
    /// Advances one phase per call, then shows the new phase letter. Leaving FightingForQuestion
    /// clears both big Xs. Leaving RevealingRemainingAnswers also ends steal mode, resets mistakes,
    /// clears small Xs, increments the round and loads the next question.
    /// </summary>
    private void SwitchToNextGameState()
    {
        if (game_state == GameState.FightingForQuestion)
        {
            left_team_three_x_displayer.DisableBigX();
            right_team_three_x_displayer.DisableBigX();
            game_state = GameState.AnsweringQuestion;
        }
        else if (game_state == GameState.AnsweringQuestion)
        {
            game_state = GameState.RevealingRemainingAnswers;
        }
        else if (game_state == GameState.RevealingRemainingAnswers)
        {
            left_team_three_x_displayer.DisableBigX();
            right_team_three_x_displayer.DisableBigX();
            is_enemy_team_trying_to_steal_a_question = false;
            mistakes_made = 0;
            left_team_three_x_displayer.DisableAllXes();
            right_team_three_x_displayer.DisableAllXes();
            game_state = GameState.FightingForQuestion;
            round_number++;
            main_game_UI.ActualiseRoundNumber(round_number);
            DoStuffNeededForNextQuestion();
        }

        main_game_UI.SwitchRoundPhase(game_state);
    }
}
