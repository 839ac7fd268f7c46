using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class FloorController : MonoBehaviour {
    private List<GameObject> _rooms = new List<GameObject> ();

    public int Player;
    public int CurrentRoomIndex;

	// Use this for initialization
	void Start () {
        // Setup rooms, using the assumption that the hierarchy will stay unchanged
        Transform child = null;
        GameObject parent = this.gameObject;
        // Walks the nested "Room" children, so index 0 is the first room and the list follows the
        // order the rooms are walked.
        while ((child = parent.transform.FindChild("Room")) != null) {
            GameObject room = child.gameObject;
            _rooms.Add (room);
            parent = room;
        }
	}

    public int GetNumberOfRooms()
    {
        return _rooms.Count;
    }

    public GameObject GetCurrentRoom()
    {
        return GetRoom(CurrentRoomIndex);
    }

    public GameObject GetRoom(int roomIndex)
    {
        // An index outside 0 to Count-1 throws ArgumentOutOfRangeException.
        return _rooms [roomIndex];
    }

    public IList<GameObject>  GetAllRooms()
    {
        // Returns the live list, not a copy.
        return _rooms;
    }

	// Update is called once per frame
	void Update () {}
}
