// The start: it does Unity's part and no more. It builds the scene in code, runs one frame of the
// stand-in's loop for each typed key, and prints the board after each frame.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using TMPro;
using UnityEngine;

// Build creates every object and sets the serialized fields before any frame runs, so each
// component already holds its references when the engine first calls its Awake and Start.
Board board = Board.Build();
// A first frame with no key and no elapsed time runs Awake and Start on every component Build
// added, so the board printed next already shows the game's opening texts.
Engine.RunFrame(null, 0);
Console.WriteLine("Keys, one a line: L, R, Alpha1 to Alpha5, X, RightArrow, W; an empty line is a frame with no key.");
Console.WriteLine(board.Show());
Stopwatch clock = Stopwatch.StartNew();
string line;
// ReadLine gives null at the end of input, which ends the loop; an empty line still runs a frame
// with no key.
while ((line = Console.ReadLine()) != null)
{
    line = line.Trim();
    KeyCode? key = null;
    if (line != "")
    {
        // The round trip keeps only exact member names: TryParse here is case-sensitive but also
        // accepts numerals, so "0" parses to Alpha1 and is then rejected because its name differs,
        // while "l" fails the parse outright.
        if (!Enum.TryParse(line, out KeyCode parsed) || parsed.ToString() != line)
        {
            Console.WriteLine("Unknown key: " + line);
            // A rejected line runs no frame and does not restart the clock, so its time is added
            // to the next accepted frame.
            continue;
        }
        key = parsed;
    }
    // The seconds come from the wall clock, so timed waits and delayed destroys in the game follow
    // the real pauses between typed lines.
    Engine.RunFrame(key, (float)clock.Elapsed.TotalSeconds);
    clock.Restart();
    Console.WriteLine(board.Show());
}

// The scene as Unity's would hold it, with the real classes and their [SerializeField] fields set.
public class Board
{
    public readonly List<GameObject> objects = new List<GameObject>();
    public readonly List<TextMeshProUGUI[]> rows = new List<TextMeshProUGUI[]>();
    public readonly List<GameObject> left_xes = new List<GameObject>();
    public readonly List<GameObject> right_xes = new List<GameObject>();
    public TextMeshProUGUI left_points, right_points, round_points, round_number, phase;
    public GameObject left_answering, right_answering;

    public static Board Build()
    {
        Board board = new Board();
        List<MainGameAnswer> answers = new List<MainGameAnswer>();
        for (int i = 1; i <= 5; i++)
        {
            MainGameAnswer answer = board.Make("Answer " + i).AddComponent<MainGameAnswer>();
            // Each row holds the number, text and points texts of one answer slot, in that order;
            // Show and the tests read them by these indexes.
            TextMeshProUGUI[] row = { board.Text("Answer number " + i, i.ToString()), board.Text("Answer text " + i, ""), board.Text("Answer points " + i, "") };
            // SetField finds the private field by this exact name and fails with an exception if
            // there is none, so these strings must match the script's field names.
            Engine.SetField(answer, "answer_number_text", row[0]);
            Engine.SetField(answer, "answer_text", row[1]);
            Engine.SetField(answer, "points_text", row[2]);
            board.rows.Add(row);
            answers.Add(answer);
        }

        MainGameUI ui = board.Make("Main Game UI").AddComponent<MainGameUI>();
        Engine.SetField(ui, "left_team_points", board.left_points = board.Text("Left team points", "0"));
        Engine.SetField(ui, "right_team_points", board.right_points = board.Text("Right team points", "0"));
        Engine.SetField(ui, "current_round_current_points", board.round_points = board.Text("Round points", "0"));
        Engine.SetField(ui, "round_number", board.round_number = board.Text("Round number", ""));
        Engine.SetField(ui, "which_phase_of_round_symbol", board.phase = board.Text("Phase symbol", ""));
        // Both answering markers start inactive, so Show reports none until the game turns one on.
        Engine.SetField(ui, "left_team_is_answering_go", board.left_answering = board.Make("Left team is answering", false));
        Engine.SetField(ui, "right_team_is_answering_go", board.right_answering = board.Make("Right team is answering", false));

        AudioController audio = board.Make("Audio Controller").AddComponent<AudioController>();
        // The controller gets one clip for each of these two sound types.
        Engine.SetField(audio, "list_of_clips", new List<AudioSO> { Sound(AudioSO.SpecificAudioType.TeamGuessedRightSound), Sound(AudioSO.SpecificAudioType.TeamGuessedWrongSound) });

        GameController game = board.Make("Game Controller").AddComponent<GameController>();
        Engine.SetField(game, "answer_list", answers);
        Engine.SetField(game, "main_game_UI", ui);
        // Each displayer gets the same objects that the board keeps in its lists, so Show and the
        // tests read their state directly.
        Engine.SetField(game, "left_team_three_x_displayer", board.XDisplayer("Left", board.left_xes));
        Engine.SetField(game, "right_team_three_x_displayer", board.XDisplayer("Right", board.right_xes));
        return board;
    }

    /// <summary>
    /// Marking every created object destroyed makes its components compare equal to null, so the
    /// frame loop drops them and a board built later in the same process runs alone.
    /// </summary>
    public void Destroy()
    {
        objects.ForEach(go => UnityEngine.Object.Destroy(go));
    }

    public string Show()
    {
        // If both markers are on, left is shown.
        string answering = left_answering.activeSelf ? "left" : right_answering.activeSelf ? "right" : "none";
        List<string> lines = new List<string> { $"Round {round_number.text} | Phase {phase.text} | Left {left_points.text} | Right {right_points.text} | Round points {round_points.text} | Answering: {answering}" };
        // Rows whose answer text object is inactive are left out of the display entirely.
        lines.AddRange(rows.Where(row => row[1].gameObject.activeSelf).Select(row => $"  {row[0].text}  {row[1].text,-36}  {row[2].text}"));
        lines.Add("Left Xes " + ShowXes(left_xes) + " | Right Xes " + ShowXes(right_xes));
        return string.Join(Environment.NewLine, lines);
    }

    private static string ShowXes(List<GameObject> xes)
    {
        // The first three entries are the small Xes and index 3 is the big X, in the order
        // XDisplayer adds them, so the list must hold four entries.
        return string.Concat(xes.Take(3).Select(x => x.activeSelf ? "[x]" : "[ ]")) + " big X " + (xes[3].activeSelf ? "on" : "off");
    }

    private static AudioSO Sound(AudioSO.SpecificAudioType type)
    {
        // 44100 samples at 44100 Hz make a one-second clip; its name is what the sound line prints
        // when it plays.
        AudioSO sound = new AudioSO { name = type.ToString() };
        sound.pair.what_to_play = type;
        sound.pair.sound_clip = AudioClip.Create(type.ToString(), 44100, 1, 44100, false);
        return sound;
    }

    // Three small Xes and one big X, inactive at start.
    private EachTeamXDisplayer XDisplayer(string team, List<GameObject> xes)
    {
        EachTeamXDisplayer displayer = Make(team + " team X displayer").AddComponent<EachTeamXDisplayer>();
        for (int i = 1; i <= 3; i++)
        {
            xes.Add(Make(team + " X " + i, false));
        }
        // ToList copies the list, so the displayer's x_list holds only the three small Xes, while
        // the board's list gets the big X next, at index 3.
        Engine.SetField(displayer, "x_list", xes.ToList());
        xes.Add(Make(team + " big X", false));
        Engine.SetField(displayer, "one_big_x", xes[3]);
        return displayer;
    }

    private GameObject Make(string name, bool active = true)
    {
        GameObject go = new GameObject(name);
        // Objects made inactive are still recorded, so Destroy reaches them as well.
        go.SetActive(active);
        objects.Add(go);
        return go;
    }

    private TextMeshProUGUI Text(string name, string text)
    {
        TextMeshProUGUI component = Make(name).AddComponent<TextMeshProUGUI>();
        component.text = text;
        return component;
    }
}
