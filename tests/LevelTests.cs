/*
 * Drives Program as a user would, typing into the three size fields and clicking generate, then
 * checks the saveData rows, both tilemaps, the save button and the camera. Each test builds its
 * own Program, and SaveLoadTests reuses Generate to make a level.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests
{
    internal static Program Generate(string x, string y, string rooms)
    {
        Program program = new Program();
        program.Run("x " + x);
        program.Run("y " + y);
        program.Run("rooms " + rooms);
        program.Run("generate");
        return program;
    }

    private static int Walls(string[] saveData)
    {
        // Counts wall cells as the '1' characters over all rows; rows "1100" and "0001" give 3.
        return saveData.Sum(row => row.Count(c => c == '1'));
    }

    [Fact]
    public void TypingKeepsDigitsUpToThreeAndReachesGenerate()
    {
        Program program = new Program();
        // The letter is dropped and a fourth digit refused, so "4a0" leaves 40 and "1234" leaves
        // 123.
        Assert.Equal("40\n", program.Run("x 4a0"));
        Assert.Equal("123\n", program.Run("y 1234"));
        // The later 0 and empty entries are expected not to replace the sizes, since the map still
        // comes out 40 by 123.
        program.Run("x 0");
        program.Run("y");
        program.Run("generate");
        Assert.Equal(123, program.levelGenerator.saveData.Length);
        Assert.All(program.levelGenerator.saveData, row => Assert.Equal(40, row.Length));
    }

    [Fact]
    public void GenerateWallsTheMapAndPlacesRoomsWithDoorways()
    {
        Program program = Generate("40", "30", "5");
        string[] saveData = program.levelGenerator.saveData;
        Assert.Equal(30, saveData.Length);
        Assert.All(saveData, row => Assert.Equal(40, row.Length));
        // Cells one step outside the 40 by 30 map, at corners and edge midpoints, must be border
        // walls.
        foreach (Vector3Int border in new[] { new Vector3Int(-1, -1), new Vector3Int(40, 30), new Vector3Int(-1, 15), new Vector3Int(40, 15), new Vector3Int(20, -1), new Vector3Int(20, 30) })
        {
            Assert.NotNull(program.wallsTiles.GetTile(border));
        }
        for (int y = 0; y < 30; y++)
        {
            for (int x = 0; x < 40; x++)
            {
                // Row 0 of saveData is the top of the map, so cell y is read from row 29 - y.
                Assert.Equal(saveData[29 - y][x] == '1', program.wallsTiles.GetTile(new Vector3Int(x, y)) != null);
            }
        }
        // Five 13 by 13 rooms, each wall 48 tiles less its doorway; the first sits at x 27 to 39.
        Assert.Equal(5 * 47, Walls(saveData));
        // Cell y 12 is the top wall of a room at y 0 to 12; x 33, the middle of 27 to 39, is its
        // doorway.
        Assert.Equal('1', saveData[29 - 12][32]);
        Assert.Equal('0', saveData[29 - 12][33]);
        Assert.True(program.saveButton.interactable);
        // Too narrow for any room: the walled map shown is still kept and framed.
        program.Run("x 5");
        program.Run("generate");
        Assert.All(program.levelGenerator.saveData, row => Assert.Equal("00000", row));
        // A 5 by 30 map is centred at half of each side, (2.5, 15).
        Assert.Equal(new Vector3(2.5f, 15f, -10f), program.mainCamera.transform.position);
    }

    [Fact]
    public void GenerateShrinksRoomsThatExactlyFillARowToFitTheHeight()
    {
        string[] saveData = Generate("20", "10", "1").levelGenerator.saveData;
        Assert.Equal(10, saveData.Length);
        Assert.All(saveData, row => Assert.Equal(20, row.Length));
        // One 13 by 9 room: its wall is 40 tiles less its doorway.
        Assert.Equal(39, Walls(saveData));
    }

    [Theory]
    [InlineData("10", "30", 5f, 15f, 30f)]
    [InlineData("40", "10", 20f, 5f, 20f)]
    public void CameraFramesTallAndWideMaps(string x, string y, float cameraX, float cameraY, float size)
    {
        Program program = Generate(x, y, "1");
        Assert.Equal(new Vector3(cameraX, cameraY, -10f), program.mainCamera.transform.position);
        // The expected size is 30 for 10 by 30 and 20 for 40 by 10.
        Assert.Equal(size, program.mainCamera.orthographicSize);
    }
}
