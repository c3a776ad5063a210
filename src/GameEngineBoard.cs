/*
 * Builds the playing board on the scene's first frame. It reads the grid from the StageManager
 * singleton, places a sprite object on every cell whose background is not Blank and a GameCube on
 * every cell marked with a piece, and counts mushroom backgrounds as the goal. Cleared obstacles
 * reported through the notify methods raise a counter that is logged against that goal, and a
 * splash passes a hit to the four cells beside it. The row index comes first throughout, so cell
 * (x, y) is row x, column y.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The board's state and its set-up: the stage's grid, one background object a cell with an
/// obstacle, one GameCube a piece, and the goal the cleared obstacles count towards.
/// </summary>
public partial class GameEngine : MonoBehaviour
{
    private const float VIEW_WINDOW_MOVE_INIT_SPEED = 1.0f;
    private const int GAME_BACKGROUND_SPLASH_GAP = 2;
    /// <summary>
    /// Cell pitch in world units: row i, column j sits at (j*80, -i*80, 0), so rows run downwards;
    /// cell (2,3) lands at (240, -160, 0).
    /// </summary>
    private const float CELL_SIZE = 80f;

    private int row;
    private int colum;
    private List<GameObject> allCubes;
    private bool[,] backgroundBlockDestroyFlag;
    private GameObject[,] _backgroundBlock;
    private int _currentWindowStartRow = 0;
    private DateTime destroyingTime;

    /// <summary>
    /// Counted once in Start. Only backgrounds whose name contains Mushroom add to it, mud-covered
    /// ones included.
    /// </summary>
    private int _obstacleGoal;
    private int _obstaclesCleared;

    void Start()
    {
        // Start needs the StageManager's Awake to have read the stage file already. The arrays are
        // sized from its grid, so every [row, colum] index below is in range.
        StageManager stage = StageManager.GetInstance();
        row = stage.Row;
        colum = stage.Colum;
        backgroundBlockDestroyFlag = new bool[row, colum];
        _backgroundBlock = new GameObject[row, colum];
        allCubes = new List<GameObject>();

        for (int i = 0; i < row; i++)
        {
            for (int j = 0; j < colum; j++)
            {
                string background = stage.BackgroundName(i, j);
                if (background != "Blank")
                {
                    _backgroundBlock[i, j] = new GameObject("Background(" + i + "," + j + ")");
                    _backgroundBlock[i, j].transform.localPosition = new Vector3(j * CELL_SIZE, -i * CELL_SIZE, 0f);
                    UISprite sprite = _backgroundBlock[i, j].AddComponent<UISprite>();
                    sprite.spriteName = SpriteNameOf(background);
                    // Only names beginning with Mud get the raised depth: Mud1 gets 2, but
                    // Mushroom1Mud begins with Mushroom and stays at 0.
                    sprite.depth = background.StartsWith("Mud") ? GAME_BACKGROUND_SPLASH_GAP : 0;
                    if (background.Contains("Mushroom"))
                    {
                        _obstacleGoal++;
                    }
                }
                if (stage.HasCube(i, j))
                {
                    GameObject cube = new GameObject("Cube(" + i + "," + j + ")");
                    cube.transform.localPosition = new Vector3(j * CELL_SIZE, -i * CELL_SIZE, 0f);
                    // PlaceOn adds the piece to allCubes, so the count logged below equals the
                    // number of marked cells.
                    cube.AddComponent<GameCube>().PlaceOn(allCubes, i, j, stage.IsPowerCube(i, j));
                }
            }
        }
        Debug.Log("GameEngine board " + row + "x" + colum + ": " + allCubes.Count + " pieces, " + _obstacleGoal + " mushrooms to clear");
    }

    /// <summary>
    /// The sprite a background starts with: mud's count from 1, as the mud branches set them.
    /// </summary>
    private static string SpriteNameOf(string background)
    {
        // Any other name is prefixed with Cube, so Wall gives CubeWall.
        switch (background)
        {
            case "Mud": return "FruitBgMud1";
            case "Mud1": return "FruitBgMud2";
            case "Mud2": return "FruitBgMud3";
            default: return "Cube" + background;
        }
    }

    private void PlayMushroomDowngradeEffect(Vector3 position)
    {
        Debug.Log("GameEngine effect: mushroom downgrade at " + position);
    }

    private void NotifyMushroomDestroyed(int x, int y, int fromX, int fromY)
    {
        CountObstacleCleared("mushroom", x, y);
    }

    private void NotifyWallDestroyed(int x, int y, int fromX, int fromY)
    {
        CountObstacleCleared("wall", x, y);
    }

    private void CountObstacleCleared(string obstacle, int x, int y)
    {
        _obstaclesCleared++;
        Debug.Log("GameEngine " + obstacle + " cleared at (" + x + "," + y + "): goal " + _obstaclesCleared + "/" + _obstacleGoal);
    }

    /// <summary>
    /// A power piece's splash: a chain hit on each of the four cells beside it.
    /// </summary>
    private void NotifySplashAt(int x, int y)
    {
        Debug.Log("GameEngine splash at (" + x + "," + y + ")");
        // Neighbours go by row then column: x-1 is the row above, drawn 80 units higher, and y-1
        // is the column to the left.
        DestroyCubeWithLastPox(x - 1, y);
        DestroyCubeWithLastPox(x + 1, y);
        DestroyCubeWithLastPox(x, y - 1);
        DestroyCubeWithLastPox(x, y + 1);
    }
}
