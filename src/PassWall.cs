/*
 * Shows the upcoming wall names from passWall in a row of labels and blanks the spare ones.
 * SpawnNewWall drops the front name after each wall and refreshes, so the row shifts forward.
 */
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class PassWall : MonoBehaviour
{
    public List<TextMeshProUGUI> nextWallText;
    public List<string> passWall;
    // Use this for initialization
    void Start()
    {
        PutNamesOfWallsText();
    }

    public void PutNamesOfWallsText()
    {
        for (int i = 0; i < nextWallText.Count; i++)
        {
            if (passWall.Count > i)
            {
                nextWallText[i].text = passWall[i];
            }
            else
            {
                nextWallText[i].text = String.Empty;
            }
        }

    }
}
