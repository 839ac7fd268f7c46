using UnityEngine;

/// <summary>
/// Holds the number of players for InitScript, on the object "PlayerNumHolder".
/// </summary>
public class PlayerNumHolder : MonoBehaviour {
    public int NumPlayers = 4;
}
