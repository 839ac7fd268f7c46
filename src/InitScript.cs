/*
 * On each level load, reads the player count from the PlayerNumHolder object, stores it in
 * Settings, spawns one player prefab per player at that player's default position, and turns on
 * one random hazard in each player's floor room. Init fetches Settings itself rather than relying
 * on the field set in Start. Players are numbered from 1, so prefabs, object names and floors pair
 * up as Player1 with FloorP1, and so on.
 */
using System;
using UnityEngine;

public class InitScript : MonoBehaviour
{
    private Settings settings;
    void Start()
    {
        settings = GameObject.Find("Settings").GetComponent<Settings>();
    }

    // Update is called once per frame
    void Update()
    {
    }

    private void Init(int num_players)
    {
        settings = GameObject.Find("Settings").GetComponent<Settings>();
        settings.SetNumPlayers(num_players);
        CreatePlayers(num_players);
        InitialiseFirstRoundHazards(num_players);
    }

    private void CreatePlayers(int num_players)
    {
        for (int i = 0; i < num_players; i++)
        {
            // The loop index starts at 0 but resource names start at 1, so i = 0 loads
            // "Models/Prefabs/Player1".
            GameObject prefab = (GameObject)Resources.Load("Models/Prefabs/Player" + (i + 1));
            GameObject player = (GameObject)Instantiate(prefab,settings.GetPlayerDefaultPosition(i+1), Quaternion.identity);
            player.name = "Player" + (i + 1);
        }
    }

    private void InitialiseFirstRoundHazards(int num_players)
    {
        for (int i = 0; i < num_players; i++)
        {
            GameObject floor = GameObject.Find("FloorP" + (i+1)).gameObject;
            GameObject room = floor.transform.FindChild("Room").gameObject;
            // The integer overload of Range excludes its upper bound, so rand is 0, 1 or 2, which
            // selects exactly one of the three hazards per room.
            int rand = UnityEngine.Random.Range(0,3);
            switch (rand)
            {
                case 0:
                    room.transform.FindChild("Breach").gameObject.SetActive(true);
                    break;
                case 1:
                    room.transform.FindChild("Fire").gameObject.SetActive(true);
                    break;
                case 2:
                    room.transform.FindChild("Wires").gameObject.SetActive(true);
                    break;
            }
        }
        
    }

    void OnLevelWasLoaded()
    {
        Debug.Log("ONLOAD");
        Init(GameObject.Find("PlayerNumHolder").GetComponent<PlayerNumHolder>().NumPlayers);
    }
}
