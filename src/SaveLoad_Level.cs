/*
 * Saves and loads levels as text files via SimpleFileBrowser dialogs: SaveLevel writes the
 * generator's saveData lines, and LoadLevel reads a chosen file's lines and passes them to the
 * generator to rebuild the map.
 */
using System;
using UnityEngine;
using UnityEngine.Tilemaps;
using System.IO;
using System.Text;
using SimpleFileBrowser;
using UnityEngine.UI;

public class SaveLoad_Level : MonoBehaviour
{
    [SerializeField] private LevelGenerator levelGenerator;
    private void Start()
    {
        FileBrowser.SetFilters(true, new FileBrowser.Filter("Text Files", ".txt"));
        FileBrowser.SetDefaultFilter(".txt");
    }
    public void SaveLevel()
    {
        string[] LevelData = levelGenerator.saveData;
        FileBrowser.ShowSaveDialog((path) =>
        {
            byte[] newLine = Encoding.ASCII.GetBytes(Environment.NewLine);
            using (FileStream fileWriter = File.Create(path, 1024, FileOptions.WriteThrough))
            {
                for (int i = 0; i < LevelData.Length; ++i)
                {
                    // GetBytes emits no byte order mark, so each row is plain UTF-8; rows are
                    // separated by the platform newline, with none after the last.
                    byte[] info = new UTF8Encoding(true).GetBytes(LevelData[i]);
                    fileWriter.Write(info, 0, info.Length);
                    if (i != LevelData.Length - 1)
                    {
                        fileWriter.Write(newLine, 0, newLine.Length);
                    }
                }
            }
        }, null, false, "C:\\", "Save As", "Save");
    }

    public void LoadLevel()
    {
        FileBrowser.ShowLoadDialog((path) => {
            // ReadAllLines accepts either newline style, so files written on another platform load
            // too.
            string[] lines = File.ReadAllLines(path);
            levelGenerator.LoadLevel(lines);
        }, () =>
        {
            Debug.Log("Canceled");
        }, false, null, "Select File", "Select");
    }
}
