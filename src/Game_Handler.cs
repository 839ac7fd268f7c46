/*
 * Holds the shared match state (turn number, ship health and turn countdown) and hands control
 * between four player objects. Start disables every Character_handler. Each frame, Update enables
 * only the handler whose number equals turnNumber, points the camera controller at that player,
 * and calls FreeMoveToNextRoomCheck on the frame the handler switches on.
 * Character_handler.EndTurn advances turnNumber, and OnGUI shows health and the timer.
 */
using UnityEngine;

public class Game_Handler: MonoBehaviour {
    
    public int turnNumber;
    /// <summary>
    /// Highest turn number before play wraps back to player 1. Players numbered above max never get
    /// a turn.
    /// </summary>
    public int max;
    public int shipHealth;
    public int shipMaxHealth;
    public GameObject player1, player2, player3, player4;
    public bool started;
    public bool inMiniGame;
    /// <summary>
    /// The active player's TurnTimer coroutine counts this down from timeOut.
    /// </summary>
    public float turnTimer;
    public float timeOut;
    
    // Use this for initialization
    void Start () {
        // Overrides any Inspector value. EndTurn divides shipMaxHealth by the Nyet limit to get
        // damage per hazard.
        shipMaxHealth = 180 ;
        shipHealth = shipMaxHealth;
        turnNumber = 1;
        
        player1 = GameObject.Find("Player1");
        player2 = GameObject.Find("Player2");
        player3 = GameObject.Find("Player3");
        player4 = GameObject.Find("Player4");
        
        player1.GetComponent<Character_handler>().enabled = false;
        player2.GetComponent<Character_handler>().enabled = false;
        player3.GetComponent<Character_handler>().enabled = false;
        player4.GetComponent<Character_handler>().enabled = false;

        turnTimer = 100;		
    }
    
    // Update is called once per frame
    void Update () {
        // Example: with max 3, turnNumber 4 becomes 1 here before the checks below run, so Player4
        // stays disabled.
        if(turnNumber > max)
        {
            turnNumber = 1;
        }
        
        if(turnNumber == 1)
        {
            GameObject.Find ("Cam_Controller").GetComponent<CameraController>().trackee = player1;
            
            // The enabled flag marks the start of a turn, so setup runs only on the frame the
            // handler switches on, not on every frame.
            if(!player1.GetComponent<Character_handler>().enabled)
            {
                player1.GetComponent<Character_handler>().enabled = true;
                player1.GetComponent<Character_handler>().FreeMoveToNextRoomCheck();
            }
        }
        else
        {
            player1.GetComponent<Character_handler>().enabled = false;
        }	
        
        if(turnNumber == 2)
        {
            GameObject.Find ("Cam_Controller").GetComponent<CameraController>().trackee = player2;
            
            if(!player2.GetComponent<Character_handler>().enabled)
            {
                player2.GetComponent<Character_handler>().enabled = true;
                player2.GetComponent<Character_handler>().FreeMoveToNextRoomCheck();
            }
        }
        else
        {
            player2.GetComponent<Character_handler>().enabled = false;
        }
        
        if(turnNumber == 3)
        {
            GameObject.Find ("Cam_Controller").GetComponent<CameraController>().trackee = player3;
            
            if(!player3.GetComponent<Character_handler>().enabled)
            {
                player3.GetComponent<Character_handler>().enabled = true;
                player3.GetComponent<Character_handler>().FreeMoveToNextRoomCheck();
            }
        }
        else
        {
            player3.GetComponent<Character_handler>().enabled = false;
        }
        
        if(turnNumber == 4)
        {
            GameObject.Find ("Cam_Controller").GetComponent<CameraController>().trackee = player4;
            
            if(!player4.GetComponent<Character_handler>().enabled)
            {
                player4.GetComponent<Character_handler>().enabled = true;
                player4.GetComponent<Character_handler>().FreeMoveToNextRoomCheck();
            }
        }
        else
        {
            player4.GetComponent<Character_handler>().enabled = false;
        }
    }
    
    void OnGUI()
    {
        GUI.Label (new Rect(Screen.width/2,10,100,50),shipHealth.ToString());
        GUI.Label (new Rect(Screen.width-200,10,100,50),turnTimer.ToString());
    }
}
