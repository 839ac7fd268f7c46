using UnityEngine;

/// <summary>
/// The game's rules, on the object "Settings". The HazardManager is made when Settings starts, so
/// it is there from the first frame on.
/// </summary>
public class Settings : MonoBehaviour {
    public int NumPlayers = 4;
    // Each active hazard costs shipMaxHealth / NyetLimit at the end of a turn.
    public int NyetLimit = 6;
    // How many hazards a won mini-game toggles.
    public int SideEffectsLimit = 1;
    // How many hazards may be active at once.
    public int HazardPoolSize = 10;
    private HazardManager hazardManager;

    // Use this for initialization
    void Start() {
        hazardManager = new HazardManager(HazardPoolSize);
    }

    public void SetNumPlayers(int num_players)
    {
        NumPlayers = num_players;
    }

    public int GetNyetLimit()
    {
        return NyetLimit;
    }

    public int GetSideEffectsLimit()
    {
        return SideEffectsLimit;
    }

    public HazardManager GetHazardManager()
    {
        return hazardManager;
    }

    /// <summary>
    /// Player n starts in the first "Room" of FloorP&lt;n&gt;, where Character_handler.Start takes it.
    /// </summary>
    public Vector3 GetPlayerDefaultPosition(int player)
    {
        return GameObject.Find(string.Format("FloorP{0}", player)).transform.Find("Room").position;
    }
}
