/*
 * Represents one answer slot on the board. It holds the answer text and its points, and shows them
 * or a dotted placeholder, with is_shown recording which state is displayed. GameController fills
 * the slot with SetData, toggles visibility, and reads is_shown so that points are counted only
 * once.
 */
using TMPro;
using UnityEngine;

public class MainGameAnswer : MonoBehaviour
{
    /// <summary>
    /// Shown in place of the answer text while the slot is hidden. The points label is blanked at
    /// the same time.
    /// </summary>
    private const string HIDDEN_ANSWER_STRING = "....................................";

    [SerializeField] private TextMeshProUGUI answer_number_text;
    [SerializeField] private TextMeshProUGUI answer_text;
    [SerializeField] private TextMeshProUGUI points_text;

    private string answer;
    private int points_for_answer;
    private bool is_shown;

    /// <summary>
    /// Stores the values and clears is_shown without touching any text. The label changes only on
    /// the next HideAnswer or ShowAnswer call.
    /// </summary>
    public void SetData(string answer, int points_for_answer) 
    {
        this.answer = answer;
        this.points_for_answer = points_for_answer;
        is_shown = false;
    }

    public void HideAnswer() 
    {
        answer_text.text = HIDDEN_ANSWER_STRING;
        points_text.text = "";
        is_shown = false;
    }

    /// <summary>
    /// Can be called again on a slot that is already shown. Callers check GetIsShown first when the
    /// reveal should count only once.
    /// </summary>
    public void ShowAnswer() 
    {
        answer_text.text = answer;
        points_text.text = points_for_answer.ToString();
        is_shown = true;
    }

    public void EnableElements()
    {
        answer_number_text.gameObject.SetActive(true);
        answer_text.gameObject.SetActive(true);
        points_text.gameObject.SetActive(true);
    }
    /// <summary>
    /// Turns off all three labels. Slots the current question does not use stay invisible until
    /// EnableElements is called.
    /// </summary>
    public void DisableAllElements()
    {
        answer_number_text.gameObject.SetActive(false);
        answer_text.gameObject.SetActive(false);
        points_text.gameObject.SetActive(false);
    }

    public int GetPointsForAnAnswer()
    {
        return points_for_answer;
    }

    public bool GetIsShown()
    {
        return is_shown;
    }
}
