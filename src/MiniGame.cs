using UnityEngine;

/// <summary>
/// The base of the mini-games. Character_handler.PlayPuzzle polls GetState once per frame until it
/// leaves PLAYING.
/// </summary>
public abstract class MiniGame : MonoBehaviour {
    public enum STATE {
        PLAYING,
        WON,
        LOST
    }
    protected STATE state = STATE.PLAYING;

    public STATE GetState()
    {
        return state;
    }
}
