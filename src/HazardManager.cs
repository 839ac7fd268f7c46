/*
 * Counts how many hazards may still be placed, and finds hazard objects in the scene. The pool
 * starts full at the quota. Taking lowers the ready count and returning raises it, each clamped to
 * the range 0 to quota, so the active count is the quota minus the ready count. The lookup methods
 * rebuild their lists from each floor's FloorController rooms, using each room's Breach, Wires and
 * Fire children, and filter them by activeInHierarchy.
 */
using System.Linq;
using System.Collections.Generic;
using UnityEngine;


public class HazardManager 
{
	private int poolMax = 0;
	private int poolLevel = 0;

	public HazardManager(int Quota)
	{
		poolMax = Quota;
		poolLevel = poolMax;
	}
	
	public int TotalHazards() 
	{ 
		return poolMax; 
	}
	
	public int TotalReadyHazards() 
	{ 
		return poolLevel; 
	}
	
	public int TotalActiveHazards() 
	{ 
		return (poolMax - poolLevel); 
	}

	/// <summary>
	/// Example: with quota 10 and 9 ready, returning 3 gives 12, which is clamped to 10. Surplus
	/// returns are dropped rather than raising the cap.
	/// </summary>
	public void ReturnHazardToPool(int num)
	{
		poolLevel += num;
		if (poolLevel > poolMax) 
		{
			poolLevel = poolMax;
		}
        Debug.Log("Pool Level: " + poolLevel);
	}

	public void TakeHazardsFromPool(int num)
	{
		// Taking more than are ready clamps the level at 0 and does not fail.
		poolLevel -= num;
		if (poolLevel < 0) 
		{
			poolLevel = 0;
		}
        Debug.Log("Pool Level: " + poolLevel);
	}
	
	public List<GameObject> GetAllHazards()
	{
		Settings settings = GameObject.Find ("Settings").GetComponent<Settings> ();
		List<GameObject> floors = new List<GameObject>();
		
		// Floors are found by the names FloorP1 through FloorPn, where n is NumPlayers.
		for (int k = 0; k < settings.NumPlayers; ++k)
		{
			floors.Add(GameObject.Find(string.Format("FloorP{0}", k + 1)));
		}
		
		List<GameObject> hazards = new List<GameObject> ();
		foreach (GameObject floor in floors) 
		{
			FloorController controller = floor.GetComponent<FloorController>();
			foreach (GameObject room in controller.GetAllRooms()) 
			{
				hazards.Add(room.transform.FindChild("Breach").gameObject);
				hazards.Add(room.transform.FindChild("Wires").gameObject);
				hazards.Add(room.transform.FindChild("Fire").gameObject);
			}
		}
		return hazards;
	}

	public List<GameObject> GetAllActiveHazards()
	{
		List<GameObject> all_hazards = GetAllHazards ();
		return (from g in all_hazards where g.activeInHierarchy select g).ToList<GameObject>();
	}

	public List<GameObject> GetAllHazardsByPlayerNumber(int playernum)
	{
		Settings settings = GameObject.Find ("Settings").GetComponent<Settings> ();
		// Numbers above NumPlayers give null, and GetAllActiveHazardsByPlayerNumber turns that
		// null into an empty list.
		if (playernum > settings.NumPlayers) 
		{
			return null;
		}
		
        GameObject floor = GameObject.Find(string.Format("FloorP{0}", playernum));
        FloorController controller = floor.GetComponent<FloorController>();
        List<GameObject> hazards = new List<GameObject>();
        foreach (GameObject room in controller.GetAllRooms())
        {
            hazards.Add(room.transform.FindChild("Breach").gameObject);
            hazards.Add(room.transform.FindChild("Wires").gameObject);
            hazards.Add(room.transform.FindChild("Fire").gameObject);
        }
			
		return hazards;
	}

	public List<GameObject> GetAllActiveHazardsByPlayerNumber(int playernum)
	{
        List<GameObject> all_hazards = GetAllHazardsByPlayerNumber (playernum) ?? new List<GameObject>();
		return (from g in all_hazards where g.activeInHierarchy select g).ToList<GameObject>();
	}
}
