using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A piece on the board. It knows the cell it stands on now (CO), the one it stood on before its
/// last move (Prev) and its last position (Last); a piece that has not moved has its stage cell
/// as all three.
/// </summary>
public class GameCube : MonoBehaviour
{
    public bool PowerFruitsLiveOneStepFlag;
    public bool HaveDestroyedByPower;

    private List<GameObject> _board;
    private bool _powerCube;
    private int _coX, _coY, _prevX, _prevY, _lastX, _lastY;

    /// <summary>
    /// Puts the piece on the board at the cell; the board is the list of pieces it joins.
    /// </summary>
    public void PlaceOn(List<GameObject> board, int x, int y, bool powerCube)
    {
        _board = board;
        _board.Add(gameObject);
        _powerCube = powerCube;
        _coX = _prevX = _lastX = x;
        _coY = _prevY = _lastY = y;
    }

    public int GetCOX()
    {
        return _coX;
    }

    public int GetCOY()
    {
        return _coY;
    }

    public int GetPrevX()
    {
        return _prevX;
    }

    public int GetPrevY()
    {
        return _prevY;
    }

    public int GetLastX()
    {
        return _lastX;
    }

    public int GetLastY()
    {
        return _lastY;
    }

    public bool IsPowerCube()
    {
        return _powerCube;
    }

    /// <summary>
    /// The piece is broken by a booster or a chain: it leaves the board at once.
    /// </summary>
    public void DestroyMeByPower()
    {
        HaveDestroyedByPower = true;
        _board.Remove(gameObject);
        Debug.Log("GameCube " + name + (_powerCube ? " (power)" : "") + " at (" + _coX + "," + _coY + ") destroyed");
        Object.Destroy(gameObject);
    }

    public void DestoryMeByPowerEx()
    {
        DestroyMeByPower();
    }
}
