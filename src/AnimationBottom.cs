/*
 * On start, slides this object in from a y position of 100 to its placed position over one second
 * with iTween.
 */
using UnityEngine;

public class AnimationBottom : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		if (SingeltonBase<GameManager>.Instance.GetCurrentGameState () == GameManager.GameState.LEVELSELECTIONMENU) {
			iTween.MoveFrom (gameObject, iTween.Hash ("y", 100f, "time", 1.0f));
		} else {
			iTween.MoveFrom (gameObject, iTween.Hash ("y", 100f, "time", 1.0f));
		}
	}
}
