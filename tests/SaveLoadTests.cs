/*
 * Clicks save and load through Program while feeding the file dialogs a scripted answer on
 * standard input, then checks the written file, both tilemaps and the camera. Each test gets its
 * own temporary folder, which Dispose deletes with its contents.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// One class, since these tests redirect the console that the file dialogs read.
public class SaveLoadTests : IDisposable
{
    private readonly string folder = Directory.CreateTempSubdirectory().FullName;

    public void Dispose()
    {
        Directory.Delete(folder, true);
    }

    private static string Click(Program program, string button, string dialogAnswer)
    {
        StringWriter output = new StringWriter();
        // The dialog reads one line per prompt, so an empty answer becomes an empty line and
        // cancels.
        Console.SetIn(new StringReader(dialogAnswer + "\n"));
        Console.SetOut(output);
        program.Run(button);
        return output.ToString();
    }

    [Fact]
    public void SaveWritesTheRowsWithADefaultExtension()
    {
        Program program = LevelTests.Generate("30", "20", "2");
        // With no extension given, the saved file is expected at level.txt.
        Click(program, "save", Path.Combine(folder, "level"));
        string[] saveData = program.levelGenerator.saveData;
        // Rows are joined by the platform newline, with none after the last.
        Assert.Equal(string.Join(Environment.NewLine, saveData), File.ReadAllText(Path.Combine(folder, "level.txt")));
    }

    [Fact]
    public void LoadDrawsTheFileAndFramesIt()
    {
        string[] lines = { "1100", "0001", "0000" };
        string path = Path.Combine(folder, "small.txt");
        File.WriteAllLines(path, lines);
        Program program = new Program();
        Click(program, "load", path);
        Assert.Equal(lines, program.levelGenerator.saveData);
        for (int row = 0; row < 3; row++)
        {
            for (int x = 0; x < 4; x++)
            {
                // File row 0 is the top, so it is drawn at cell y 2.
                Vector3Int cell = new Vector3Int(x, 2 - row);
                Assert.Equal(lines[row][x] == '1', program.wallsTiles.GetTile(cell) != null);
                Assert.Equal(lines[row][x] == '0', program.floorTiles.GetTile(cell) != null);
            }
        }
        // A 4 by 3 level is centred at (2, 1.5) with size 3.
        Assert.Equal(new Vector3(2f, 1.5f, -10f), program.mainCamera.transform.position);
        Assert.Equal(3f, program.mainCamera.orthographicSize);
    }

    [Fact]
    public void CancellingLoadKeepsTheMap()
    {
        Program program = LevelTests.Generate("30", "20", "2");
        string[] saveData = program.levelGenerator.saveData;
        string screen = program.Screen();
        Assert.Contains("Canceled", Click(program, "load", ""));
        // Same instance, not just equal rows: cancelling must leave the level untouched.
        Assert.Same(saveData, program.levelGenerator.saveData);
        Assert.Equal(screen, program.Screen());
    }
}
