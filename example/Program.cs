// The start: does the engine's part that a Unity scene would. It builds the scene's objects, sets
// their [SerializeField] fields and joins the input fields to their handlers, turns typed lines into
// keystrokes and clicks, and shows the tiles as text.
using System;
using System.Reflection;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.Tilemaps;
using UnityEngine.UI;

public class Program
{
    public readonly LevelGenerator levelGenerator = new LevelGenerator();
    public readonly CameraControl cameraControl = new CameraControl();
    public readonly InputCheck inputCheck = new InputCheck();
    public readonly SaveLoad_Level saveLoadLevel = new SaveLoad_Level();
    public readonly Camera mainCamera = new Camera();
    public readonly Button saveButton = new Button();
    public readonly Tilemap floorTiles = new Tilemap();
    public readonly Tilemap wallsTiles = new Tilemap();
    public readonly TMP_InputField levelSizeX = new TMP_InputField();
    public readonly TMP_InputField levelSizeY = new TMP_InputField();
    public readonly TMP_InputField numberOfRooms = new TMP_InputField();

    public Program()
    {
        SetField(cameraControl, "MainCamera", mainCamera);
        SetField(inputCheck, "LevelSizeX", levelSizeX);
        SetField(inputCheck, "LevelSizeY", levelSizeY);
        SetField(inputCheck, "NumbetOfRooms", numberOfRooms);
        SetField(levelGenerator, "SaveButton", saveButton);
        SetField(levelGenerator, "cameraControl", cameraControl);
        SetField(levelGenerator, "FloorTile", new Tile());
        SetField(levelGenerator, "WallTile", new Tile());
        SetField(levelGenerator, "FloorTiles", floorTiles);
        SetField(levelGenerator, "WallsTiles", wallsTiles);
        SetField(saveLoadLevel, "levelGenerator", levelGenerator);
        levelSizeX.onValueChanged.AddListener(inputCheck.LevelSizeX_InputCheck);
        levelSizeY.onValueChanged.AddListener(inputCheck.LevelSizeY_InputCheck);
        numberOfRooms.onValueChanged.AddListener(inputCheck.NumberOfRooms_InputCheck);
        levelSizeX.onEndEdit.AddListener(levelGenerator.LevelSizeX_ValueChange);
        levelSizeY.onEndEdit.AddListener(levelGenerator.LevelSizeY_ValueChange);
        numberOfRooms.onEndEdit.AddListener(levelGenerator.NumberOfRooms_ValueChange);
        typeof(SaveLoad_Level).GetMethod("Start", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(saveLoadLevel, null);
    }

    public static void Main()
    {
        Program program = new Program();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.Write(program.Run(line));
        }
    }

    // Takes one typed line: a field's name and the keys to type into it, or a button to click.
    public string Run(string line)
    {
        string[] words = line.Split(' ', 2);
        string keys = words.Length > 1 ? words[1] : "";
        switch (words[0])
        {
            case "x": return Type(levelSizeX, keys);
            case "y": return Type(levelSizeY, keys);
            case "rooms": return Type(numberOfRooms, keys);
            case "generate":
                levelGenerator.Generate();
                return Screen();
            case "save":
                if (saveButton.interactable) saveLoadLevel.SaveLevel();
                return "";
            case "load":
                saveLoadLevel.LoadLevel();
                return Screen();
        }
        return "";
    }

    // Selects all of the field's text and types the keys over it, one keystroke at a time.
    private static string Type(TMP_InputField field, string keys)
    {
        field.text = "";
        foreach (char key in keys)
        {
            field.text += key;
        }
        field.onEndEdit.Invoke(field.text);
        return field.text + "\n";
    }

    // The camera, then the map and its border as the camera centres them: '#' wall, '.' floor.
    public string Screen()
    {
        Vector3 position = mainCamera.transform.position;
        StringBuilder screen = new StringBuilder($"camera {position} size {mainCamera.orthographicSize}\n");
        for (int y = (int)(2 * position.y); y >= -1; y--)
        {
            for (int x = -1; x <= (int)(2 * position.x); x++)
            {
                Vector3Int cell = new Vector3Int(x, y);
                screen.Append(wallsTiles.GetTile(cell) != null ? '#' : floorTiles.GetTile(cell) != null ? '.' : ' ');
            }
            screen.Append('\n');
        }
        return screen.ToString();
    }

    private static void SetField(object component, string name, object value)
    {
        component.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(component, value);
    }
}
