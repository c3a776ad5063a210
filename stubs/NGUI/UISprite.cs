// Stand-in for NGUI's UISprite (a UI kit's renderer side, not rebuilt): it keeps what the scripts
// set, and its only output is the log line of what it would now draw when marked as changed.
using UnityEngine;

public class UISprite : MonoBehaviour
{
	public string spriteName;
	public float alpha = 1f;
	public int depth;

	public void MarkAsChanged ()
	{
		Debug.Log ("UISprite " + name + ": draws " + spriteName + " at " + transform.position + ", alpha " + alpha + ", depth " + depth);
	}
}
