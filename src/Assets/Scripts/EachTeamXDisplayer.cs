/*
 * Shows and hides one team's strike marks: a row of small X objects filled in one at a time, plus
 * one big X. The controller calls these methods when the host marks a wrong answer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EachTeamXDisplayer : MonoBehaviour
{
    [SerializeField] private List<GameObject> x_list = new List<GameObject>();
    [SerializeField] private GameObject one_big_x;

    public void DisableAllXes()
    {
        StartCoroutine(DisablingXCoroutine());
    }

    /// <summary>
    /// The 2-second wait keeps the marks visible briefly before they disappear. Like any coroutine,
    /// it needs this GameObject to be active to run.
    /// </summary>
    IEnumerator DisablingXCoroutine()
    {
        yield return new WaitForSeconds(2.0f);

        foreach (GameObject X in x_list)
        {
            X.gameObject.SetActive(false);
        }
    }


    /// <summary>
    /// The index must lie inside x_list. GameController passes its mistake count, which is 0, 1 or
    /// 2 before it resets at three.
    /// </summary>
    public void EnableGivenX(int index)
    {
        x_list[index].gameObject.SetActive(true);
    }

    public void DisableBigX()
    {
        one_big_x.gameObject.SetActive(false);
    }
    public void EnableBigX()
    {
        one_big_x.gameObject.SetActive(true);
    }
}
