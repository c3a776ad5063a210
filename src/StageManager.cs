/*
 * Reads a stage from a text resource in Awake into two grids of the same size, one of background
 * kinds and one of piece marks, and serves them through a singleton. Readers test a cell for one
 * kind, and setters overwrite a cell's kind. Awake must run before any reader, because the grids
 * stay null until then.
 */
using System;
using UnityEngine;

/// <summary>
/// The stage's cells: each cell's background (obstacle) and the piece that stands on it, read from
/// the stage file in Resources when the scene loads.
/// </summary>
public class StageManager : MonoBehaviour
{
    /// <summary>
    /// Blank is the value 0, so cells the file never fills read as Blank. Enum.Parse matches case,
    /// so the file must spell each name exactly as written here.
    /// </summary>
    private enum Background
    {
        Blank, Mushroom2, Mushroom1, Mushroom,
        Mushroom2Mud, Mushroom2Mud1, Mushroom2Mud2, Mushroom1Mud, Mushroom1Mud1, Mushroom1Mud2,
        MushroomMud, MushroomMud1, MushroomMud2, Mud, Mud1, Mud2, Wall
    }

    /// <summary>
    /// A cell is a background name with an optional trailing mark: + for a piece, * for a power
    /// piece.
    /// </summary>
    private const char CUBE_MARK = '+';
    private const char POWER_CUBE_MARK = '*';

    private static StageManager _instance;

    public string stageName = "Stage1";

    private Background[,] _backgrounds;
    private char[,] _cubes;

    void Awake()
    {
        _instance = this;
        // If nothing loads as a TextAsset under stageName, stage is null and the next line throws.
        TextAsset stage = Resources.Load(stageName) as TextAsset;
        // Blank lines and lines beginning with # are dropped before counting, so the grid's height
        // equals the number of lines left. A # after leading spaces is not dropped.
        string[] lines = Array.FindAll(stage.text.Split('\n'), line => line.Trim().Length > 0 && !line.StartsWith("#"));
        for (int i = 0; i < lines.Length; i++)
        {
            // Splitting on any whitespace also strips the carriage return at the end of lines in
            // CRLF files.
            string[] cells = lines[i].Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            // The first line fixes the width. A later line with more cells throws
            // IndexOutOfRangeException, and one with fewer leaves its last cells Blank with a '\0'
            // mark.
            if (i == 0)
            {
                _backgrounds = new Background[lines.Length, cells.Length];
                _cubes = new char[lines.Length, cells.Length];
            }
            for (int j = 0; j < cells.Length; j++)
            {
                // TrimEnd strips every trailing mark, and the mark kept is the first one after the
                // name: Mushroom1Mud+ gives Mushroom1Mud and '+', Mud+* gives Mud and '+', and
                // Wall gives Wall and ' '.
                string background = cells[j].TrimEnd(CUBE_MARK, POWER_CUBE_MARK);
                // An unknown name throws ArgumentException and ends the load. A number such as 3
                // parses to the kind with that value, here Mushroom.
                _backgrounds[i, j] = (Background)Enum.Parse(typeof(Background), background);
                _cubes[i, j] = cells[j].Length > background.Length ? cells[j][background.Length] : ' ';
            }
        }
    }

    public static StageManager GetInstance()
    {
        return _instance;
    }

    public int Row
    {
        get { return _backgrounds.GetLength(0); }
    }

    public int Colum
    {
        get { return _backgrounds.GetLength(1); }
    }

    /// <summary>
    /// The background's name as the stage file writes it, "Blank" for none.
    /// </summary>
    public string BackgroundName(int x, int y)
    {
        // The enum name is returned, so GameEngine's string checks such as Contains("Mushroom")
        // see the stage file's own spelling.
        return _backgrounds[x, y].ToString();
    }

    public bool HasCube(int x, int y)
    {
        // A ' ' or '\0' mark counts as no piece.
        return _cubes[x, y] == CUBE_MARK || _cubes[x, y] == POWER_CUBE_MARK;
    }

    public bool IsPowerCube(int x, int y)
    {
        return _cubes[x, y] == POWER_CUBE_MARK;
    }

    public bool BackgroundBlockMushroom2(int x, int y)
    {
        return _backgrounds[x, y] == Background.Mushroom2;
    }

    public bool BackgroundBlockMushroom1(int x, int y)
    {
        return _backgrounds[x, y] == Background.Mushroom1;
    }

    public bool BackgroundBlockMushroom(int x, int y)
    {
        return _backgrounds[x, y] == Background.Mushroom;
    }

    public bool BackgroundBlankMushroom2Mud(int x, int y)
    {
        return _backgrounds[x, y] == Background.Mushroom2Mud;
    }

    public bool BackgroundBlankMushroom2Mud1(int x, int y)
    {
        return _backgrounds[x, y] == Background.Mushroom2Mud1;
    }

    public bool BackgroundBlankMushroom2Mud2(int x, int y)
    {
        return _backgrounds[x, y] == Background.Mushroom2Mud2;
    }

    public bool BackgroundBlankMushroom1Mud(int x, int y)
    {
        return _backgrounds[x, y] == Background.Mushroom1Mud;
    }

    public bool BackgroundBlankMushroom1Mud1(int x, int y)
    {
        return _backgrounds[x, y] == Background.Mushroom1Mud1;
    }

    public bool BackgroundBlankMushroom1Mud2(int x, int y)
    {
        return _backgrounds[x, y] == Background.Mushroom1Mud2;
    }

    public bool BackgroundBlankMushroomMud(int x, int y)
    {
        return _backgrounds[x, y] == Background.MushroomMud;
    }

    public bool BackgroundBlankMushroomMud1(int x, int y)
    {
        return _backgrounds[x, y] == Background.MushroomMud1;
    }

    public bool BackgroundBlankMushroomMud2(int x, int y)
    {
        return _backgrounds[x, y] == Background.MushroomMud2;
    }

    public bool BackgroundBlockWall(int x, int y)
    {
        return _backgrounds[x, y] == Background.Wall;
    }

    public void SetBackgroundBlockMushroom1(int x, int y)
    {
        _backgrounds[x, y] = Background.Mushroom1;
    }

    public void SetBackgroundBlankMushroom1Mud(int x, int y)
    {
        _backgrounds[x, y] = Background.Mushroom1Mud;
    }

    public void SetBackgroundBlankMushroom1Mud1(int x, int y)
    {
        _backgrounds[x, y] = Background.Mushroom1Mud1;
    }

    public void SetBackgroundBlankMushroom1Mud2(int x, int y)
    {
        _backgrounds[x, y] = Background.Mushroom1Mud2;
    }

    public void SetBackgroundBlankMushroomMud(int x, int y)
    {
        _backgrounds[x, y] = Background.MushroomMud;
    }

    public void SetBackgroundBlankMushroomMud1(int x, int y)
    {
        _backgrounds[x, y] = Background.MushroomMud1;
    }

    public void SetBackgroundBlankMushroomMud2(int x, int y)
    {
        _backgrounds[x, y] = Background.MushroomMud2;
    }

    public void SetBackgroundMud(int x, int y)
    {
        _backgrounds[x, y] = Background.Mud;
    }

    public void SetBackgroundMud1(int x, int y)
    {
        _backgrounds[x, y] = Background.Mud1;
    }

    public void SetBackgroundMud2(int x, int y)
    {
        _backgrounds[x, y] = Background.Mud2;
    }

    public void SetBackgroundBlank(int x, int y)
    {
        _backgrounds[x, y] = Background.Blank;
    }

    // A one-stage mushroom that is hit becomes the last mushroom stage, the one that
    // BackgroundBlockMushroom reads.
    public void SetBackgroundWall1(int x, int y)
    {
        _backgrounds[x, y] = Background.Mushroom;
    }
}
