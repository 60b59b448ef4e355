/*
 * Keeps three input fields to at most three digits: each change handler trims a fourth character,
 * otherwise it drops the last character if that is not 0 to 9.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using System.Text.RegularExpressions;

public class InputCheck : MonoBehaviour
{
    [SerializeField] TMP_InputField LevelSizeX;
    [SerializeField] TMP_InputField LevelSizeY;
    [SerializeField] TMP_InputField NumbetOfRooms;
    public void LevelSizeX_InputCheck(string value)
    {
        // Example: 1205 is cut back to 120; only one character is removed per call.
        if (value.Length >= 4)
        {
            LevelSizeX.text = value.Remove(value.Length - 1, 1);
            return;
        }
        NumeralCheck(LevelSizeX);
    }

    public void LevelSizeY_InputCheck(string value)
    {
        if (value.Length >= 4)
        {
            LevelSizeY.text = value.Remove(value.Length - 1, 1);
            return;
        }
        NumeralCheck(LevelSizeY);
    }

    public void NumberOfRooms_InputCheck(string value)
    {
        if (value.Length >= 4)
        {
            NumbetOfRooms.text = value.Remove(value.Length - 1, 1);
            return;
        }
        NumeralCheck(NumbetOfRooms);
    }

    public void NumeralCheck(TMP_InputField CheckField)
    {
        if (CheckField.text.Length != 0)
        {
            // Only the final character is tested; earlier characters are not checked.
            if (!Regex.IsMatch(CheckField.text[CheckField.text.Length - 1].ToString(), @"^[0-9]+$"))
            {
                CheckField.text = CheckField.text.Remove(CheckField.text.Length - 1, 1);
            }
        }
    }
}
