/*
 * Builds a level as floor tiles ringed by a one-tile wall border, draws hollow rooms inside it and
 * keeps a text copy for saving. Generate uses the sizes and room count stored by the ValueChange
 * handlers, shrinks room width and then height until the rooms fit or the minimum is reached, and
 * lays rows of rooms that alternate between starting at the right and left edges. It records room
 * walls as '1' over '0' floor, then frames the camera and enables the save button. LoadLevel
 * rebuilds the tilemaps and border from such lines.
 */
using System;
using UnityEngine;
using UnityEngine.Tilemaps;
using UnityEngine.UI;

public class LevelGenerator : MonoBehaviour
{

    [SerializeField] private Button SaveButton;
    [SerializeField] private CameraControl cameraControl;
    GameObject Player;
    [SerializeField] GameObject PlayerPrefab;

    [Header("Tiles")]
    [SerializeField] Tile FloorTile;
    [SerializeField] Tile WallTile;
    [SerializeField] Tilemap FloorTiles;
    [SerializeField] Tilemap WallsTiles;

    Vector2 LevelSize = Vector2.zero;

    /// <summary>
    /// Sizes are tried from 13 down to 5 in steps of 2, so they stay odd and each doorway at half
    /// the width is centered.
    /// </summary>
    Vector2 MinimalRoomSize = new Vector2(5, 5);
    Vector2 MaximalRoomSize = new Vector2(13, 13);
    const int SurroundingSize = 1;

    //StringInput
    int LevelSizeX = 1;
    int LevelSizeY = 1;
    int NumberOfRooms;

    /// <summary>
    /// One string per map row, top row first, with '0' for floor and '1' for a room wall; the
    /// border ring is not stored.
    /// </summary>
    public string[] saveData;
    public void Generate()
    {
        FloorTiles.ClearAllTiles();
        WallsTiles.ClearAllTiles();
        LevelSize = new Vector2(LevelSizeX, LevelSizeY);
        char[,] charTiles = new char[LevelSizeY, LevelSizeX];
        for (int i = 0; i < LevelSizeY; i++)
        {
            for (int j = 0; j < LevelSizeX; j++)
            {
                charTiles[i, j] = '0';
            }
        }

        for (int i = 0; i < LevelSize.x; i++)
        {
            for (int j = 0; j < LevelSize.y; j++)
            {
                FloorTiles.SetTile(new Vector3Int(i, j), FloorTile);
            }
        }
        // The border loops fill x = LevelSize.x and x = -1 for y from -1 to LevelSize.y, corners
        // included, then fill y = LevelSize.y and y = -1 across the map width.
        for (int i = Convert.ToInt32(LevelSize.x); i < LevelSize.x + SurroundingSize; i++)
        {
            for (int j = -SurroundingSize; j < LevelSize.y + SurroundingSize; j++)
            {
                WallsTiles.SetTile(new Vector3Int(i, j), WallTile);
            }
        }
        for (int i = -1; i > -1 - SurroundingSize; i--)
        {
            for (int j = -SurroundingSize; j < LevelSize.y + SurroundingSize; j++)
            {
                WallsTiles.SetTile(new Vector3Int(i, j), WallTile);
            }
        }
        for (int i = 0; i < LevelSize.x; i++)
        {
            for (int j = Convert.ToInt32(LevelSize.y); j < LevelSize.y + SurroundingSize; j++)
            {
                WallsTiles.SetTile(new Vector3Int(i, j), WallTile);
            }
            for (int j = -1; j > -1 - SurroundingSize; j--)
            {
                WallsTiles.SetTile(new Vector3Int(i, j), WallTile);
            }
        }
        if (NumberOfRooms > 0)
        {
            int MaxRoomWidth = Convert.ToInt32(MaximalRoomSize.x);
            int MaxRoomHeight = Convert.ToInt32(MaximalRoomSize.y);
            bool searching = true;
            int RoomsPerRow = 0;
            while (searching)
            {
                // Example: LevelSizeX 30 gives 29 / 13 = 2 rooms per row; LevelSizeX 10 fails at
                // 13 and 11, then 9 / 9 gives 1. The -1 leaves at least one free column beside
                // each row.
                if ((RoomsPerRow = (LevelSizeX - 1) / MaxRoomWidth) >= 1) searching = false;
                else
                {
                    if (MaxRoomWidth > MinimalRoomSize.x) MaxRoomWidth -= 2;
                    else goto SaveLevel;
                }
            }
            int FullRows = 0;
            int RoomsLeft = NumberOfRooms;
            searching = true;
            // Example: a 30 by 30 level with 5 rooms and 2 per row. At height 13 a third row needs
            // 42 rows and at height 11 it needs 36, so height 9 ends with 2 full rows and 1 room
            // left, whose row fits within 30.
            while (searching)
            {
                // Counts full rows of RoomsPerRow rooms, stacking each row MaxRoomHeight + 1 high.
                // If the rooms will not fit, it retries with rooms 2 shorter and places no rooms
                // once 5 is exceeded.
                if (RoomsLeft - RoomsPerRow < 0 && ((FullRows + 1) * MaxRoomHeight + FullRows + 1) <= LevelSizeY) searching = false;
                else if (RoomsLeft - RoomsPerRow == 0 && ((FullRows + 1) * MaxRoomHeight + FullRows + 1) <= LevelSizeY) searching = false;
                else
                {
                    FullRows += 1;
                    // Row i spans y = i * (MaxRoomHeight + 1) up to i * (MaxRoomHeight + 1) +
                    // MaxRoomHeight - 1, leaving one empty tile row between rows.
                    if (FullRows * MaxRoomHeight + FullRows <= LevelSizeY) RoomsLeft -= RoomsPerRow;
                    else if (MaxRoomHeight > MinimalRoomSize.y)
                    {
                        FullRows = 0;
                        // Both counters reset, so the whole count is redone with the shorter
                        // height.
                        RoomsLeft = NumberOfRooms;
                        MaxRoomHeight -= 2;
                    }
                    else goto SaveLevel;
                }
            }
            // mirrorRow starts true, so row 0 runs from the right edge with x = LevelSizeX - 1 - h
            // - k * MaxRoomWidth, the next row runs from the left with x = h + k * MaxRoomWidth,
            // and so on. Example: width 13 and LevelSizeX 30 put room 1 of row 0 at x 16 down to
            // 4.
            bool mirrorRow = true;
            int fromRight = 0;
            int stepX = 1;
            int shiftX = 0;
            int roomStepX = 1;
            for (int i = 0; i < FullRows; i++)
            {
                if (mirrorRow)
                {
                    fromRight = 1;
                    stepX = -1;
                    shiftX = -1;
                    roomStepX = -1;
                    mirrorRow = false;
                }
                else
                {
                    fromRight = 0;
                    stepX = 1;
                    shiftX = 0;
                    roomStepX = 1;
                    mirrorRow = true;
                }
                for (int k = 0; k < RoomsPerRow; k++)
                {
                    for (int j = 0; j < MaxRoomHeight; j++)
                    {
                        for (int h = 0; h < MaxRoomWidth; h++)
                        {
                            // Leaves the cell at half the width on the top wall row (highest y)
                            // open as a doorway; width 13 gives h = 6.
                            if (h != MaxRoomWidth / 2 || j != MaxRoomHeight - 1)
                            {
                                // Only the outline becomes wall; the interior keeps its floor
                                // tiles and '0' entries.
                                if (h == 0 || h == MaxRoomWidth - 1 || j == 0 || j == MaxRoomHeight - 1)
                                {
                                    WallsTiles.SetTile(new Vector3Int(LevelSizeX * fromRight + h * stepX + shiftX + k * roomStepX * MaxRoomWidth, j + i * (MaxRoomHeight + 1)), WallTile);
                                    charTiles[j + i * (MaxRoomHeight + 1), LevelSizeX * fromRight + h * stepX + shiftX + k * roomStepX * MaxRoomWidth] = '1';
                                }
                            }

                        }
                    }
                }
            }
            // mirrorRow was not toggled after the last full row, so the leftover row continues the
            // alternation.
            if (mirrorRow)
            {
                fromRight = 1;
                stepX = -1;
                shiftX = -1;
                roomStepX = -1;
            }
            else
            {
                fromRight = 0;
                stepX = 1;
                shiftX = 0;
                roomStepX = 1;
            }
            // Places the RoomsLeft leftover rooms in one row above the full rows.
            for (int i = 0; i < RoomsLeft; i++)
            {
                for (int j = 0; j < MaxRoomHeight; j++)
                {
                    for (int k = 0; k < MaxRoomWidth; k++)
                    {
                        if (k != MaxRoomWidth / 2 || j != MaxRoomHeight - 1)
                        {
                            if (k == 0 || k == MaxRoomWidth - 1 || j == 0 || j == MaxRoomHeight - 1)
                            {
                                WallsTiles.SetTile(new Vector3Int(LevelSizeX * fromRight + k * stepX + shiftX + i * roomStepX * MaxRoomWidth, j + FullRows * (MaxRoomHeight + 1)), WallTile);
                                charTiles[j + FullRows * (MaxRoomHeight + 1), LevelSizeX * fromRight + k * stepX + shiftX + i * roomStepX * MaxRoomWidth] = '1';
                            }
                        }

                    }
                }
            }
        }
        // Reached also when no room fits, so the walled map shown is still saved and framed.
        SaveLevel:
        saveData = new string[LevelSizeY];
        // Row i is stored at index LevelSizeY - i - 1, highest y first; LoadLevel reverses this.
        for (int i = 0; i < LevelSizeY; i++)
        {
            string data = "";
            for (int j = 0; j < LevelSizeX; j++)
            {
                data += charTiles[i, j].ToString();
            }
            saveData[LevelSizeY - i - 1] = data;
        }
        cameraControl.SetCamera(LevelSizeX, LevelSizeY);
        SaveButton.interactable = true;
    }

    public void LoadLevel(string[] lines)
    {
        // Width comes from the first line only and height from the line count; an empty array
        // gives 0 by 0.
        Vector2 MapSize = new Vector2(lines.Length > 0 ? lines[0].Length : 0, lines.Length);
        saveData = lines;
        FloorTiles.ClearAllTiles();
        WallsTiles.ClearAllTiles();
        for (int i = lines.Length - 1; i >= 0; i--)
        {
            char[] chars = lines[i].ToCharArray();
            for (int j = 0; j < chars.Length; j++)
            {
                // Line i is drawn at y = lines.Length - i - 1, so the first line is the top row;
                // '1' cells get only a wall tile, and other characters leave the cell empty.
                if (chars[j] == '0') FloorTiles.SetTile(new Vector3Int(j, lines.Length - i - 1), FloorTile);
                else if (chars[j] == '1') WallsTiles.SetTile(new Vector3Int(j, lines.Length - i - 1), WallTile);
            }
        }
        // Same one-tile border ring as Generate, sized from MapSize.
        for (int i = Convert.ToInt32(MapSize.x); i < MapSize.x + SurroundingSize; i++)
        {
            for (int j = -SurroundingSize; j < MapSize.y + SurroundingSize; j++)
            {
                WallsTiles.SetTile(new Vector3Int(i, j), WallTile);
            }
        }
        for (int i = -1; i > -1 - SurroundingSize; i--)
        {
            for (int j = -SurroundingSize; j < MapSize.y + SurroundingSize; j++)
            {
                WallsTiles.SetTile(new Vector3Int(i, j), WallTile);
            }
        }
        for (int i = 0; i < MapSize.x; i++)
        {
            for (int j = Convert.ToInt32(MapSize.y); j < MapSize.y + SurroundingSize; j++)
            {
                WallsTiles.SetTile(new Vector3Int(i, j), WallTile);
            }
            for (int j = -1; j > -1 - SurroundingSize; j--)
            {
                WallsTiles.SetTile(new Vector3Int(i, j), WallTile);
            }
        }
        cameraControl.SetCamera(Convert.ToInt32(MapSize.x), Convert.ToInt32(MapSize.y));
        SaveButton.interactable = true;
    }

    public void LevelSizeX_ValueChange(string value)
    {
        // Empty text or "0" keeps the previous value, which also keeps "" away from
        // Convert.ToInt32, where it would throw FormatException.
        if (value != "" && value != "0")
        {
            LevelSizeX = Convert.ToInt32(value);
        }
    }
    public void LevelSizeY_ValueChange(string value)
    {
        if (value != "" && value != "0")
        {
            LevelSizeY = Convert.ToInt32(value);
        }
    }
    public void NumberOfRooms_ValueChange(string value)
    {
        // NumberOfRooms starts at 0, so Generate places no rooms until a nonzero count is entered.
        if (value != "" && value != "0")
        {
            NumberOfRooms = Convert.ToInt32(value);
        }
    }
}
