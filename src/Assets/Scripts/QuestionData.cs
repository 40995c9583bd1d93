/*
 * Parses one comma-separated line into a question. The layout is a flag, an answer count, that
 * many answer texts, then that many point values. For example, "t,2,Cat,Dog,40,20" gives is_troll
 * true, Cat worth 40 and Dog worth 20. Parsing consumes fields from the front of the list, so each
 * step reads index 0 onward.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class QuestionData
{
    public bool is_troll;
    public int how_many_answers;
    public List<Answer> answer_list;

    public QuestionData(string answers_string)
    {
        answer_list = new List<Answer>();

        List<string> all_strings = answers_string.Split(",").ToList<string>();
        // Removes only one field that is exactly a newline, not a newline attached to the end of a
        // field.
        all_strings.Remove("\n");

        // The flag is true only for exactly "t". Any other value, including "T", gives false.
        is_troll = all_strings[0] == "t";
        all_strings.RemoveAt(0);
        Debug.Log(all_strings[0]);

        how_many_answers = int.Parse(all_strings[0]);
        all_strings.RemoveAt(0);

        for (int i = 0; i < how_many_answers; i++)
        {
            answer_list.Add(new Answer());
        }

        for (int i = 0; i < how_many_answers; i++)
        {
            answer_list[i].answer = all_strings[i];
        }
        // Dropping the answer texts shifts the point values to start at index 0, which the next
        // loop depends on.
        for (int i = 0; i < how_many_answers; i++)
        {
            all_strings.RemoveAt(0);
        }

        for (int i = 0; i < how_many_answers; i++)
        {
            answer_list[i].points = int.Parse(all_strings[i]);
        }
        for (int i = 0; i < how_many_answers; i++)
        {
            all_strings.RemoveAt(0);
        }
    }

    public class Answer
    {
        public string answer;
        public int points;
    }
}
