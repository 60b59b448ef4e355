// Stands in for the Unity engine, so that the scripts in src/ run without it: only the members that
// src/, the start and the tests use, with plain C# behind them.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class SerializeField : Attribute
    {
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    public class MonoBehaviour
    {
    }

    public class GameObject
    {
    }

    public class Transform
    {
        public Vector3 position;
    }

    public class Camera
    {
        public Transform transform = new Transform();
        /// <summary>
        /// Starts at 0 here; a new Unity camera's orthographic size is 5.
        /// </summary>
        public float orthographicSize;
    }

    public record struct Vector2(float x, float y)
    {
        public static Vector2 zero => new Vector2(0, 0);
    }

    public record struct Vector3(float x, float y, float z)
    {
        public override string ToString()
        {
            return $"({x}, {y}, {z})";
        }
    }

    public record struct Vector3Int(int x, int y, int z)
    {
        public Vector3Int(int x, int y) : this(x, y, 0)
        {
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            // Writes to the console here, where Unity writes to its log.
            Console.WriteLine(message);
        }
    }
}

namespace UnityEngine.Tilemaps
{
    public class Tile
    {
    }

    public class Tilemap
    {
        private readonly Dictionary<Vector3Int, Tile> tiles = new Dictionary<Vector3Int, Tile>();

        public void SetTile(Vector3Int position, Tile tile)
        {
            tiles[position] = tile;
        }

        public Tile GetTile(Vector3Int position)
        {
            return tiles.GetValueOrDefault(position);
        }

        public void ClearAllTiles()
        {
            tiles.Clear();
        }
    }
}

namespace UnityEngine.UI
{
    public class Button
    {
        /// <summary>
        /// Starts false here, unlike Unity's Button, which starts interactable.
        /// </summary>
        public bool interactable;
    }
}

namespace UnityEngine.Events
{
    public class UnityEvent<T0>
    {
        private Action<T0> listeners;

        public void AddListener(Action<T0> call)
        {
            listeners += call;
        }

        public void Invoke(T0 arg0)
        {
            listeners?.Invoke(arg0);
        }
    }
}
