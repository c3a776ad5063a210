/*
 * Applies one hit to a board cell: it either lowers a layered mushroom background by one level or,
 * on a plain cell, destroys the piece found there. It also clears the per-cell hit marks between
 * rounds. Both hit methods first drop cells outside a nine-row window that starts at
 * _currentWindowStartRow, or outside columns 0 to colum-1. They then walk the same ordered else-if
 * chain of StageManager states, so one call changes at most one layer. backgroundBlockDestroyFlag
 * is the state shared by all three methods: a hit marks the cell, and marked cells are skipped
 * until ResetBackgroundBlockFlags clears the whole grid. DestroyCubeByBooster finds pieces by
 * their previous position, while DestroyCubeWithLastPox finds them by their last position and
 * reports removed layers through a different notify method.
 */
using System;
using UnityEngine;

public partial class GameEngine : MonoBehaviour
{
    /// <summary>
    /// Clears the hit marks for every cell and resets two per-piece flags. It has to run before a
    /// new round of hits, or cells hit in the last round stay shielded from every later call. The
    /// loops cover row by colum cells, the same bounds the hit methods use to index
    /// backgroundBlockDestroyFlag.
    /// </summary>
    public void ResetBackgroundBlockFlags()
    {
        for (int i = 0; i < row; i++)
        {
            for (int j = 0; j < colum; j++)
            {
                backgroundBlockDestroyFlag[i, j] = false;
            }
        }

        // The same cube variable is reused by both loops below. GetComponent with an as cast
        // yields null when an object in allCubes has no GameCube, and the property write that
        // follows would then throw.
        GameCube cube;
        foreach (GameObject a_go in allCubes)
        {
            cube = a_go.GetComponent(typeof(GameCube)) as GameCube;
            // Every piece in allCubes gets PowerFruitsLiveOneStepFlag set to true, with no
            // condition on its state or position.
            cube.PowerFruitsLiveOneStepFlag = true;
        }

        // A second pass over the same list clears HaveDestroyedByPower on every piece.
        foreach (GameObject a_go in allCubes)
        {
            cube = a_go.GetComponent(typeof(GameCube)) as GameCube;
            cube.HaveDestroyedByPower = false;
        }
    }

    /// <summary>
    /// Applies one hit to cell (xCo, yCo), where xCo indexes the row and yCo the column, matching
    /// the [row, colum] layout of the flag grid. A layered background is lowered exactly one step
    /// and the piece on the cell is left alone. Only a cell that matches none of the listed layers
    /// reaches the piece-destroying branch at the end.
    /// </summary>
    public void DestroyCubeByBooster(int xCo, int yCo)
    {
        // Only rows of the nine-row window that starts at _currentWindowStartRow take hits. With a
        // start of 12, rows 12 to 20 pass and row 21 returns. The width 9 is written here as a
        // constant, not derived from row.
        if (xCo < _currentWindowStartRow || xCo >= _currentWindowStartRow + 9)
        {
            return;
        }

        // The column check against colum, together with the row check above, keeps the array
        // indexing below in range, as long as the window itself lies inside 0 to row-1.
        if (yCo < 0 || yCo >= colum)
        {
            return;
        }

        //墙壁所有的
        if (StageManager.GetInstance().BackgroundBlockMushroom2(xCo, yCo) && !backgroundBlockDestroyFlag[xCo, yCo])
        {
            // Marking the cell first makes any later call this round skip the layer chain for this
            // cell. A cell therefore drops only one layer per reset, even if several hits land on
            // it. For example, a Mushroom2 cell hit twice before ResetBackgroundBlockFlags ends at
            // Mushroom1, not lower.
            backgroundBlockDestroyFlag[xCo, yCo] = true;
            // StageManager holds the logical state of the cell. The sprite edits that follow only
            // mirror that state on screen, so the setter and the sprite name in each branch have
            // to change together.
            StageManager.GetInstance().SetBackgroundBlockMushroom1(xCo, yCo);
            // The cell's sprite is read from _backgroundBlock at the same indices. Alpha is forced
            // to 1 so the layer stays visible after the name change, and MarkAsChanged asks the UI
            // widget to rebuild.
            UISprite backgroundBlock = _backgroundBlock[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
            backgroundBlock.spriteName = "CubeMushroom1";
            backgroundBlock.alpha = 1f;
            backgroundBlock.MarkAsChanged();
            PlayMushroomDowngradeEffect(backgroundBlock.transform.position);
            // Every layer step in this chain plays the same downgrade effect at the sprite's world
            // position, and the same sound clip with the same arguments.
            MusicManager.GetInstance().PlaySE(SoundData.EffectClipName.MOVE_06, VIEW_WINDOW_MOVE_INIT_SPEED, 4);
        }
        else if (StageManager.GetInstance().BackgroundBlankMushroom2Mud(xCo, yCo) && !backgroundBlockDestroyFlag[xCo, yCo])
        {
            // Mud-backed mushrooms follow the same one-level-per-hit chain as the plain one. Here
            // Mushroom2Mud becomes Mushroom1Mud, with its own sprite name.
            backgroundBlockDestroyFlag[xCo, yCo] = true;
            StageManager.GetInstance().SetBackgroundBlankMushroom1Mud(xCo, yCo);
            UISprite backgroundBlock = _backgroundBlock[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
            backgroundBlock.spriteName = "CubeMushroom1Mud";
            backgroundBlock.alpha = 1f;
            backgroundBlock.MarkAsChanged();
            PlayMushroomDowngradeEffect(backgroundBlock.transform.position);
            MusicManager.GetInstance().PlaySE(SoundData.EffectClipName.MOVE_06, VIEW_WINDOW_MOVE_INIT_SPEED, 4);
        }
        else if (StageManager.GetInstance().BackgroundBlankMushroom2Mud1(xCo, yCo) && !backgroundBlockDestroyFlag[xCo, yCo])
        {
            // Mud1 variant of the step from level 2 to level 1. Apart from the StageManager setter
            // and the sprite name, the body matches the plain case.
            backgroundBlockDestroyFlag[xCo, yCo] = true;
            StageManager.GetInstance().SetBackgroundBlankMushroom1Mud1(xCo, yCo);
            UISprite backgroundBlock = _backgroundBlock[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
            backgroundBlock.spriteName = "CubeMushroom1Mud1";
            backgroundBlock.alpha = 1f;
            backgroundBlock.MarkAsChanged();
            PlayMushroomDowngradeEffect(backgroundBlock.transform.position);
            MusicManager.GetInstance().PlaySE(SoundData.EffectClipName.MOVE_06, VIEW_WINDOW_MOVE_INIT_SPEED, 4);
        }
        else if (StageManager.GetInstance().BackgroundBlankMushroom2Mud2(xCo, yCo) && !backgroundBlockDestroyFlag[xCo, yCo])
        {
            // Mud2 variant of the step from level 2 to level 1, with the same body shape as the
            // other level-2 branches.
            backgroundBlockDestroyFlag[xCo, yCo] = true;
            StageManager.GetInstance().SetBackgroundBlankMushroom1Mud2(xCo, yCo);
            UISprite backgroundBlock = _backgroundBlock[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
            backgroundBlock.spriteName = "CubeMushroom1Mud2";
            backgroundBlock.alpha = 1f;
            backgroundBlock.MarkAsChanged();
            PlayMushroomDowngradeEffect(backgroundBlock.transform.position);
            MusicManager.GetInstance().PlaySE(SoundData.EffectClipName.MOVE_06, VIEW_WINDOW_MOVE_INIT_SPEED, 4);
        }
        else if (StageManager.GetInstance().BackgroundBlockMushroom1(xCo, yCo) && !backgroundBlockDestroyFlag[xCo, yCo])
        {
            backgroundBlockDestroyFlag[xCo, yCo] = true;
            // A level-1 plain mushroom is stored through SetBackgroundWall1, while its sprite
            // becomes CubeMushroom. The next hit on this cell is decided by whatever StageManager
            // then reports for it.
            StageManager.GetInstance().SetBackgroundWall1(xCo, yCo);
            UISprite backgroundBlock = _backgroundBlock[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
            backgroundBlock.spriteName = "CubeMushroom";
            backgroundBlock.alpha = 1f;
            backgroundBlock.MarkAsChanged();
            PlayMushroomDowngradeEffect(backgroundBlock.transform.position);
            MusicManager.GetInstance().PlaySE(SoundData.EffectClipName.MOVE_06, VIEW_WINDOW_MOVE_INIT_SPEED, 4);
        }
        else if (StageManager.GetInstance().BackgroundBlankMushroom1Mud(xCo, yCo) && !backgroundBlockDestroyFlag[xCo, yCo])
        {
            backgroundBlockDestroyFlag[xCo, yCo] = true;
            // A level-1 mud mushroom drops to the base mud mushroom level. The Mud suffix is kept
            // in both the setter and the sprite name, and the same holds for the Mud1 and Mud2
            // branches below.
            StageManager.GetInstance().SetBackgroundBlankMushroomMud(xCo, yCo);
            UISprite backgroundBlock = _backgroundBlock[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
            backgroundBlock.spriteName = "CubeMushroomMud";
            backgroundBlock.alpha = 1f;
            backgroundBlock.MarkAsChanged();
            PlayMushroomDowngradeEffect(backgroundBlock.transform.position);
            MusicManager.GetInstance().PlaySE(SoundData.EffectClipName.MOVE_06, VIEW_WINDOW_MOVE_INIT_SPEED, 4);
        }
        else if (StageManager.GetInstance().BackgroundBlankMushroom1Mud1(xCo, yCo) && !backgroundBlockDestroyFlag[xCo, yCo])
        {
            backgroundBlockDestroyFlag[xCo, yCo] = true;
            StageManager.GetInstance().SetBackgroundBlankMushroomMud1(xCo, yCo);
            UISprite backgroundBlock = _backgroundBlock[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
            backgroundBlock.spriteName = "CubeMushroomMud1";
            backgroundBlock.alpha = 1f;
            backgroundBlock.MarkAsChanged();
            PlayMushroomDowngradeEffect(backgroundBlock.transform.position);
            MusicManager.GetInstance().PlaySE(SoundData.EffectClipName.MOVE_06, VIEW_WINDOW_MOVE_INIT_SPEED, 4);
        }
        else if (StageManager.GetInstance().BackgroundBlankMushroom1Mud2(xCo, yCo) && !backgroundBlockDestroyFlag[xCo, yCo])
        {
            backgroundBlockDestroyFlag[xCo, yCo] = true;
            StageManager.GetInstance().SetBackgroundBlankMushroomMud2(xCo, yCo);
            UISprite backgroundBlock = _backgroundBlock[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
            backgroundBlock.spriteName = "CubeMushroomMud2";
            backgroundBlock.alpha = 1f;
            backgroundBlock.MarkAsChanged();
            PlayMushroomDowngradeEffect(backgroundBlock.transform.position);
            MusicManager.GetInstance().PlaySE(SoundData.EffectClipName.MOVE_06, VIEW_WINDOW_MOVE_INIT_SPEED, 4);
        }
        else if (StageManager.GetInstance().BackgroundBlockMushroom(xCo, yCo) && !backgroundBlockDestroyFlag[xCo, yCo])
        {
            // The last plain layer clears the cell to blank. The sprite object is kept but its
            // alpha is set to 0, so it is hidden rather than removed. NotifyMushroomDestroyed
            // receives this cell as both its first and its second coordinate pair.
            backgroundBlockDestroyFlag[xCo, yCo] = true;
            StageManager.GetInstance().SetBackgroundBlank(xCo, yCo);
            UISprite backgroundBlock = _backgroundBlock[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
            backgroundBlock.spriteName = "cubeBackground";
            backgroundBlock.alpha = 0f;
            backgroundBlock.MarkAsChanged();
            PlayMushroomDowngradeEffect(backgroundBlock.transform.position);
            MusicManager.GetInstance().PlaySE(SoundData.EffectClipName.MOVE_06, VIEW_WINDOW_MOVE_INIT_SPEED, 4);
            NotifyMushroomDestroyed(xCo, yCo, xCo, yCo);
        }
        else if (StageManager.GetInstance().BackgroundBlankMushroomMud(xCo, yCo) && !backgroundBlockDestroyFlag[xCo, yCo])
        {
            // A base mud mushroom leaves plain mud behind. The sprite switches to a mud
            // background, stays visible, and moves to depth GAME_BACKGROUND_SPLASH_GAP. The sprite
            // suffix runs one above the state suffix: MushroomMud gives FruitBgMud1, MushroomMud1
            // gives FruitBgMud2, and MushroomMud2 gives FruitBgMud3.
            backgroundBlockDestroyFlag[xCo, yCo] = true;
            StageManager.GetInstance().SetBackgroundMud(xCo, yCo);
            UISprite backgroundBlock = _backgroundBlock[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
            backgroundBlock.spriteName = "FruitBgMud1";
            backgroundBlock.alpha = 1f;
            backgroundBlock.MarkAsChanged();
            backgroundBlock.transform.localPosition = new Vector3(backgroundBlock.transform.localPosition.x, backgroundBlock.transform.localPosition.y, backgroundBlock.transform.localPosition.z);
            backgroundBlock.depth = GAME_BACKGROUND_SPLASH_GAP;
            PlayMushroomDowngradeEffect(backgroundBlock.transform.position);
            MusicManager.GetInstance().PlaySE(SoundData.EffectClipName.MOVE_06, VIEW_WINDOW_MOVE_INIT_SPEED, 4);
            // Each of the three mud clears reports through NotifyMushroomDestroyed with the cell
            // passed twice, like the plain clear above.
            NotifyMushroomDestroyed(xCo, yCo, xCo, yCo);
        }
        else if (StageManager.GetInstance().BackgroundBlankMushroomMud1(xCo, yCo) && !backgroundBlockDestroyFlag[xCo, yCo])
        {
            backgroundBlockDestroyFlag[xCo, yCo] = true;
            StageManager.GetInstance().SetBackgroundMud1(xCo, yCo);
            UISprite backgroundBlock = _backgroundBlock[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
            backgroundBlock.spriteName = "FruitBgMud2";
            backgroundBlock.alpha = 1f;
            backgroundBlock.MarkAsChanged();
            backgroundBlock.transform.localPosition = new Vector3(backgroundBlock.transform.localPosition.x, backgroundBlock.transform.localPosition.y, backgroundBlock.transform.localPosition.z);
            backgroundBlock.depth = GAME_BACKGROUND_SPLASH_GAP;
            PlayMushroomDowngradeEffect(backgroundBlock.transform.position);
            MusicManager.GetInstance().PlaySE(SoundData.EffectClipName.MOVE_06, VIEW_WINDOW_MOVE_INIT_SPEED, 4);
            NotifyMushroomDestroyed(xCo, yCo, xCo, yCo);
        }
        else if (StageManager.GetInstance().BackgroundBlankMushroomMud2(xCo, yCo) && !backgroundBlockDestroyFlag[xCo, yCo])
        {
            backgroundBlockDestroyFlag[xCo, yCo] = true;
            StageManager.GetInstance().SetBackgroundMud2(xCo, yCo);
            UISprite backgroundBlock = _backgroundBlock[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
            backgroundBlock.spriteName = "FruitBgMud3";
            backgroundBlock.alpha = 1f;
            backgroundBlock.MarkAsChanged();
            backgroundBlock.transform.localPosition = new Vector3(backgroundBlock.transform.localPosition.x, backgroundBlock.transform.localPosition.y, backgroundBlock.transform.localPosition.z);
            backgroundBlock.depth = GAME_BACKGROUND_SPLASH_GAP;
            PlayMushroomDowngradeEffect(backgroundBlock.transform.position);
            MusicManager.GetInstance().PlaySE(SoundData.EffectClipName.MOVE_06, VIEW_WINDOW_MOVE_INIT_SPEED, 4);
            NotifyMushroomDestroyed(xCo, yCo, xCo, yCo);
        }
        //消除行为
        else
        {
            // No layer matched, so the hit goes to a piece. The wall test sits inside the loop, so
            // on a wall cell every piece is visited and none is touched.
            foreach (GameObject a_cube in allCubes)
            {
                GameCube cube = a_cube.GetComponent(typeof(GameCube)) as GameCube;

                if (StageManager.GetInstance().BackgroundBlockWall(xCo, yCo))
                {
                }
                else if (cube.GetPrevX() == xCo && cube.GetPrevY() == yCo && !backgroundBlockDestroyFlag[xCo, yCo])
                {
                    // Pieces are matched by their previous position, not their current one. The
                    // break after the first match means at most one piece is destroyed per call.
                    // The flag is only read here, never set, so this branch can run again for the
                    // same cell before a reset.
                    if (cube.IsPowerCube())
                    {
                        // For a power piece, the splash is reported at the coordinates from GetCOX
                        // and GetCOY, and it is sent before DestroyMeByPower runs.
                        NotifySplashAt(cube.GetCOX(), cube.GetCOY());
                    }
                    cube.DestroyMeByPower();
                    // destroyingTime holds the wall-clock time of the latest piece destroyed
                    // through this path. DestroyCubeWithLastPox does not update it.
                    this.destroyingTime = DateTime.Now;
                    break;
                }
            }
        }
    }

	/// <summary>
	/// Variant of the hit that refuses a cell already marked this round and, on a plain cell, finds
	/// the piece by its last position. Unlike DestroyCubeByBooster, it also marks the cell when it
	/// destroys a piece. A second call on the same cell before ResetBackgroundBlockFlags then
	/// returns at once.
	/// </summary>
	public void DestroyCubeWithLastPox(int xCo, int yCo )
	{
        // Uses the same nine-row window and column bounds as DestroyCubeByBooster. For example,
        // with a window start of 0, xCo must be 0 to 8.
        if (xCo < _currentWindowStartRow || xCo >= _currentWindowStartRow + 9)
        {
            return;
        }

        if (yCo < 0 || yCo >= colum)
        {
            return;
        }

		// Returns early on a marked cell. After this check, the flag test repeated in each branch
		// below always sees false, so the choice of branch depends only on the StageManager state.
		if (backgroundBlockDestroyFlag[xCo, yCo]) 
        {
			return;
		}

        //墙壁所有的
        if (StageManager.GetInstance().BackgroundBlockMushroom2(xCo, yCo) && !backgroundBlockDestroyFlag[xCo, yCo])
        {
            // The layer steps from here through the level-1 mud branches mirror
            // DestroyCubeByBooster: Mushroom2 to Mushroom1, then Mushroom1 to the base level, each
            // with or without mud, and each using the same sprite names.
            backgroundBlockDestroyFlag[xCo, yCo] = true;
            StageManager.GetInstance().SetBackgroundBlockMushroom1(xCo, yCo);
            UISprite backgroundBlock = _backgroundBlock[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
            backgroundBlock.spriteName = "CubeMushroom1";
            backgroundBlock.alpha = 1f;
            backgroundBlock.MarkAsChanged();
            PlayMushroomDowngradeEffect(backgroundBlock.transform.position);
            MusicManager.GetInstance().PlaySE(SoundData.EffectClipName.MOVE_06, VIEW_WINDOW_MOVE_INIT_SPEED, 4);
        }
        else if (StageManager.GetInstance().BackgroundBlankMushroom2Mud(xCo, yCo) && !backgroundBlockDestroyFlag[xCo, yCo])
        {
            backgroundBlockDestroyFlag[xCo, yCo] = true;
            StageManager.GetInstance().SetBackgroundBlankMushroom1Mud(xCo, yCo);
            UISprite backgroundBlock = _backgroundBlock[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
            backgroundBlock.spriteName = "CubeMushroom1Mud";
            backgroundBlock.alpha = 1f;
            backgroundBlock.MarkAsChanged();
            PlayMushroomDowngradeEffect(backgroundBlock.transform.position);
            MusicManager.GetInstance().PlaySE(SoundData.EffectClipName.MOVE_06, VIEW_WINDOW_MOVE_INIT_SPEED, 4);
        }
        else if (StageManager.GetInstance().BackgroundBlankMushroom2Mud1(xCo, yCo) && !backgroundBlockDestroyFlag[xCo, yCo])
        {
            backgroundBlockDestroyFlag[xCo, yCo] = true;
            StageManager.GetInstance().SetBackgroundBlankMushroom1Mud1(xCo, yCo);
            UISprite backgroundBlock = _backgroundBlock[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
            backgroundBlock.spriteName = "CubeMushroom1Mud1";
            backgroundBlock.alpha = 1f;
            backgroundBlock.MarkAsChanged();
            PlayMushroomDowngradeEffect(backgroundBlock.transform.position);
            MusicManager.GetInstance().PlaySE(SoundData.EffectClipName.MOVE_06, VIEW_WINDOW_MOVE_INIT_SPEED, 4);
        }
        else if (StageManager.GetInstance().BackgroundBlankMushroom2Mud2(xCo, yCo) && !backgroundBlockDestroyFlag[xCo, yCo])
        {
            backgroundBlockDestroyFlag[xCo, yCo] = true;
            StageManager.GetInstance().SetBackgroundBlankMushroom1Mud2(xCo, yCo);
            UISprite backgroundBlock = _backgroundBlock[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
            backgroundBlock.spriteName = "CubeMushroom1Mud2";
            backgroundBlock.alpha = 1f;
            backgroundBlock.MarkAsChanged();
            PlayMushroomDowngradeEffect(backgroundBlock.transform.position);
            MusicManager.GetInstance().PlaySE(SoundData.EffectClipName.MOVE_06, VIEW_WINDOW_MOVE_INIT_SPEED, 4);
        }
        else if (StageManager.GetInstance().BackgroundBlockMushroom1(xCo, yCo) && !backgroundBlockDestroyFlag[xCo, yCo])
        {
            backgroundBlockDestroyFlag[xCo, yCo] = true;
            StageManager.GetInstance().SetBackgroundWall1(xCo, yCo);
            UISprite backgroundBlock = _backgroundBlock[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
            backgroundBlock.spriteName = "CubeMushroom";
            backgroundBlock.alpha = 1f;
            backgroundBlock.MarkAsChanged();
            PlayMushroomDowngradeEffect(backgroundBlock.transform.position);
            MusicManager.GetInstance().PlaySE(SoundData.EffectClipName.MOVE_06, VIEW_WINDOW_MOVE_INIT_SPEED, 4);
        }
        else if (StageManager.GetInstance().BackgroundBlankMushroom1Mud(xCo, yCo) && !backgroundBlockDestroyFlag[xCo, yCo])
        {
            backgroundBlockDestroyFlag[xCo, yCo] = true;
            StageManager.GetInstance().SetBackgroundBlankMushroomMud(xCo, yCo);
            UISprite backgroundBlock = _backgroundBlock[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
            backgroundBlock.spriteName = "CubeMushroomMud";
            backgroundBlock.alpha = 1f;
            backgroundBlock.MarkAsChanged();
            PlayMushroomDowngradeEffect(backgroundBlock.transform.position);
            MusicManager.GetInstance().PlaySE(SoundData.EffectClipName.MOVE_06, VIEW_WINDOW_MOVE_INIT_SPEED, 4);
        }
        else if (StageManager.GetInstance().BackgroundBlankMushroom1Mud1(xCo, yCo) && !backgroundBlockDestroyFlag[xCo, yCo])
        {
            backgroundBlockDestroyFlag[xCo, yCo] = true;
            StageManager.GetInstance().SetBackgroundBlankMushroomMud1(xCo, yCo);
            UISprite backgroundBlock = _backgroundBlock[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
            backgroundBlock.spriteName = "CubeMushroomMud1";
            backgroundBlock.alpha = 1f;
            backgroundBlock.MarkAsChanged();
            PlayMushroomDowngradeEffect(backgroundBlock.transform.position);
            MusicManager.GetInstance().PlaySE(SoundData.EffectClipName.MOVE_06, VIEW_WINDOW_MOVE_INIT_SPEED, 4);
        }
        else if (StageManager.GetInstance().BackgroundBlankMushroom1Mud2(xCo, yCo) && !backgroundBlockDestroyFlag[xCo, yCo])
        {
            backgroundBlockDestroyFlag[xCo, yCo] = true;
            StageManager.GetInstance().SetBackgroundBlankMushroomMud2(xCo, yCo);
            UISprite backgroundBlock = _backgroundBlock[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
            backgroundBlock.spriteName = "CubeMushroomMud2";
            backgroundBlock.alpha = 1f;
            backgroundBlock.MarkAsChanged();
            PlayMushroomDowngradeEffect(backgroundBlock.transform.position);
            MusicManager.GetInstance().PlaySE(SoundData.EffectClipName.MOVE_06, VIEW_WINDOW_MOVE_INIT_SPEED, 4);
        }
        else if (StageManager.GetInstance().BackgroundBlockMushroom(xCo, yCo) && !backgroundBlockDestroyFlag[xCo, yCo])
        {
            // The last plain layer is handled differently from the booster path. The sprite is set
            // visible and then its game object is passed to Object.Destroy, which Unity carries
            // out at the end of the current frame. The removal is reported through
            // NotifyWallDestroyed rather than NotifyMushroomDestroyed.
            backgroundBlockDestroyFlag[xCo, yCo] = true;
            StageManager.GetInstance().SetBackgroundBlank(xCo, yCo);
            UISprite backgroundBlock = _backgroundBlock[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
            backgroundBlock.spriteName = "cubeBackground";
            backgroundBlock.alpha = 1f;
            backgroundBlock.MarkAsChanged();
            PlayMushroomDowngradeEffect(backgroundBlock.transform.position);
            UnityEngine.Object.Destroy(backgroundBlock.gameObject);
            MusicManager.GetInstance().PlaySE(SoundData.EffectClipName.MOVE_06, VIEW_WINDOW_MOVE_INIT_SPEED, 4);
            NotifyWallDestroyed(xCo, yCo, xCo, yCo);
        }
        else if (StageManager.GetInstance().BackgroundBlankMushroomMud(xCo, yCo) && !backgroundBlockDestroyFlag[xCo, yCo])
        {
            // The mud clears here use the same setters, sprite names and depth as the booster
            // path. They report through NotifyWallDestroyed, with the cell passed as both
            // coordinate pairs.
            backgroundBlockDestroyFlag[xCo, yCo] = true;
            StageManager.GetInstance().SetBackgroundMud(xCo, yCo);
            UISprite backgroundBlock = _backgroundBlock[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
            backgroundBlock.spriteName = "FruitBgMud1";
            backgroundBlock.alpha = 1f;
            backgroundBlock.MarkAsChanged();
            backgroundBlock.transform.localPosition = new Vector3(backgroundBlock.transform.localPosition.x, backgroundBlock.transform.localPosition.y, backgroundBlock.transform.localPosition.z);
            backgroundBlock.depth = GAME_BACKGROUND_SPLASH_GAP;
            PlayMushroomDowngradeEffect(backgroundBlock.transform.position);
            MusicManager.GetInstance().PlaySE(SoundData.EffectClipName.MOVE_06, VIEW_WINDOW_MOVE_INIT_SPEED, 4);
            NotifyWallDestroyed(xCo, yCo, xCo, yCo);
        }
        else if (StageManager.GetInstance().BackgroundBlankMushroomMud1(xCo, yCo) && !backgroundBlockDestroyFlag[xCo, yCo])
        {
            backgroundBlockDestroyFlag[xCo, yCo] = true;
            StageManager.GetInstance().SetBackgroundMud1(xCo, yCo);
            UISprite backgroundBlock = _backgroundBlock[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
            backgroundBlock.spriteName = "FruitBgMud2";
            backgroundBlock.alpha = 1f;
            backgroundBlock.MarkAsChanged();
            backgroundBlock.transform.localPosition = new Vector3(backgroundBlock.transform.localPosition.x, backgroundBlock.transform.localPosition.y, backgroundBlock.transform.localPosition.z);
            backgroundBlock.depth = GAME_BACKGROUND_SPLASH_GAP;
            PlayMushroomDowngradeEffect(backgroundBlock.transform.position);
            MusicManager.GetInstance().PlaySE(SoundData.EffectClipName.MOVE_06, VIEW_WINDOW_MOVE_INIT_SPEED, 4);
            NotifyWallDestroyed(xCo, yCo, xCo, yCo);
        }
        else if (StageManager.GetInstance().BackgroundBlankMushroomMud2(xCo, yCo) && !backgroundBlockDestroyFlag[xCo, yCo])
        {
            backgroundBlockDestroyFlag[xCo, yCo] = true;
            StageManager.GetInstance().SetBackgroundMud2(xCo, yCo);
            UISprite backgroundBlock = _backgroundBlock[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
            backgroundBlock.spriteName = "FruitBgMud3";
            backgroundBlock.alpha = 1f;
            backgroundBlock.MarkAsChanged();
            backgroundBlock.transform.localPosition = new Vector3(backgroundBlock.transform.localPosition.x, backgroundBlock.transform.localPosition.y, backgroundBlock.transform.localPosition.z);
            backgroundBlock.depth = GAME_BACKGROUND_SPLASH_GAP;
            PlayMushroomDowngradeEffect(backgroundBlock.transform.position);
            MusicManager.GetInstance().PlaySE(SoundData.EffectClipName.MOVE_06, VIEW_WINDOW_MOVE_INIT_SPEED, 4);
            NotifyWallDestroyed(xCo, yCo, xCo, yCo);
        }
        // A wall cell shields its piece, as in DestroyCubeByBooster.
        else if (!StageManager.GetInstance().BackgroundBlockWall(xCo, yCo))
        {
            // Reached only when no layer matched and the cell is not a wall. The first piece whose
            // last position equals the cell is destroyed through DestoryMeByPowerEx. Unlike the
            // booster path, this sends no splash notification and leaves destroyingTime unchanged.
            foreach (GameObject a_go in allCubes)
            {
                GameCube cube = a_go.GetComponent(typeof(GameCube)) as GameCube;
                if (cube.GetLastX() == xCo && cube.GetLastY() == yCo)
                {
                    cube.DestoryMeByPowerEx();
                    // The cell is marked only after a piece is found. If no piece sits at the
                    // cell, it stays unmarked and a later call this round may try again.
                    backgroundBlockDestroyFlag[xCo, yCo] = true;
                    // Returning ends the search, so at most one piece is removed per call, even if
                    // several pieces share the same last position.
                    return;
                }
            }
        }
	}
}
