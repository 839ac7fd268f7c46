/*
 * Runs one player's turn: it reads controller axes and buttons to walk the character, tracks which
 * hazard or door trigger the character is touching, and drives the turn as a chain of coroutines
 * started by name. Game_Handler enables the component and calls FreeMoveToNextRoomCheck, which
 * restarts TurnTimer and then either advances a room or waits for an action. After that,
 * WaitForPlayerAction, PlayerAction, PlayPuzzle, RandomiseSideEffects and CheckAP loop while
 * action points remain, and EndTurn applies ship damage and passes the turn on. Update feeds that
 * chain only through the action and actionPerformed fields.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System;

public class Character_handler : MonoBehaviour {
    /// <summary>
    /// Any value from ADVANCE_ROOM through BREACH costs one action point in PlayerAction, because
    /// the charge is tested by range rather than by case.
    /// </summary>
    private enum ACTION {
        NONE = 0,
        ADVANCE_ROOM,
        OPEN_BOX,
        WIRES,
        FIRE,
        BREACH
    }
    /// <summary>
    /// Seconds that DisplayShipDamage holds the game, with controls disabled, between the end of
    /// one turn and the next.
    /// </summary>
    private float SwitchTurnTimeout = 3f;
    /// <summary>
    /// Points left this turn. Start and FreeMoveToNextRoomCheck reset it to DefaultActionPoints,
    /// and PlayerAction lowers it by one per action. OnGUI draws icons only for the values 1 to 4.
    /// </summary>
    private int ActionPoints;

    public float axisy;
    public float axisx;
    public float moveSpeed;
    public float speed;
    /// <summary>
    /// OnTriggerEnter sets these flags and OnTriggerExit clears the first three. Update clears
    /// canDoor itself, and PlayerAction clears the others once their action is taken.
    /// </summary>
    public bool canFire, canBreach, canWire, canDoor;
    public Vector3 direction;
    public GameObject gameSettings;
    public int turnNum;
    public Texture2D AP;
    public int DefaultActionPoints;
    /// <summary>
    /// Hazards won in minigames this turn. EndTurn heals the ship by one share for each of them and
    /// then zeroes the count.
    /// </summary>
    private int fixed_hazards;
    /// <summary>
    /// Room the player is in on their floor. Rooms are nested, so the next room is always the child
    /// named Room of this one.
    /// </summary>
    private GameObject CurrentRoom;
    /// <summary>
    /// Handshake between Update and WaitForPlayerAction. Update sets it together with action, and
    /// the coroutine clears it before it starts waiting.
    /// </summary>
    private bool actionPerformed;
    private ACTION action;
    /// <summary>
    /// Last tagged trigger the character entered. A won minigame deactivates this object as the
    /// fixed hazard.
    /// </summary>
    private GameObject actionTarget;
    /// <summary>
    /// Only ApplyAPPenalty reads or writes max_ap and old_max_ap.
    /// </summary>
    private int max_ap;
    private int old_max_ap;
    /// <summary>
    /// Cleared while a minigame or the end-of-turn pause runs, so stick and button input neither
    /// move the character nor queue actions.
    /// </summary>
    private bool accept_user_input = true;

    // Use this for initialization
    void Start() {
        // Overwrites any Inspector value. Update switches moveSpeed between this and zero.
        speed = 3.0f;
        gameSettings = GameObject.Find("GameHandler");
        ActionPoints = DefaultActionPoints;
        EnablePlayerControls();
        // Starting room is the first Room child of the floor named after turnNum, so turnNum must
        // already hold this player's number when Start runs.
        CurrentRoom = GameObject.Find(string.Format("FloorP{0}", turnNum)).transform.Find("Room").gameObject;
    }

    void DisablePlayerControls()
    {
        accept_user_input = false;
        // Stopping the animation keeps the walk cycle from playing while the character stands
        // frozen.
        animation.Stop();
    }

    void EnablePlayerControls()
    {
        accept_user_input = true;
    }

    // Update is called once per frame
    void Update() {

        if(GameObject.Find("GameHandler").GetComponent<Game_Handler>().turnTimer <= 0)
        {
            EndTurn();
        }

        if(ActionPoints == 0)
        {
            EndTurn();
        }

        // Only the current player's component is enabled, so this copies that player's own number.
        // EndTurn and ActivateNextRoom use it to pick this floor's hazards.
        turnNum = gameSettings.GetComponent<Game_Handler>().turnNumber;
        if(accept_user_input)
        {
            axisx = Input.GetAxis("c1x");
            axisy = Input.GetAxis("c1y");

            // make the player move
            transform.Translate(Vector3.forward * moveSpeed * Time.deltaTime);

            // Releasing the button ends the turn early. StopAllCoroutines first drops TurnTimer
            // and any pending wait or minigame loop, so they cannot act on the next turn.
            if (Input.GetButtonUp("c1s"))
            {
                StopAllCoroutines();
                StartCoroutine("EndTurn");
            }

            // Dead zone of 0.1 on each axis. Inside it the character stops and its animation
            // halts.
            if (axisx > 0.1f || axisx < -0.1f || axisy < -0.1f || axisy > 0.1f)
            {
                // A 2D rotation of (axisx, axisy) by -45 degrees. Mathf.Sin and Mathf.Cos take
                // radians.
                float x = Mathf.Cos(-45 * Mathf.Deg2Rad) * axisx - Mathf.Sin(-45 * Mathf.Deg2Rad) * axisy;
                // Example: stick straight up (0, 1) gives x ≈ 0.707 and z ≈ 0.707, so pushing
                // forward faces the character diagonally between world X and Z.
                float z = Mathf.Sin(-45 * Mathf.Deg2Rad) * axisx + Mathf.Cos(-45 * Mathf.Deg2Rad) * axisy;
                direction = new Vector3(x, 0, z);
                // The Translate above moves along the character's own forward axis, so turning
                // here steers the movement from the next frame on.
                transform.LookAt(this.transform.position + 10 * direction);
                moveSpeed = speed;
                animation.Play("Walk");
            }
            else
            {
                moveSpeed = 0;
                animation.Stop();
            }

            // All three checks read the same button. When several flags are set, the last match
            // wins: BREACH over WIRES, and WIRES over FIRE.
            if (canFire && Input.GetButtonDown("c1i"))
            {
                action = ACTION.FIRE;
                actionPerformed = true;
            }

            if (canWire && Input.GetButtonDown("c1i"))
            {
                action = ACTION.WIRES;
                actionPerformed = true;
            }

            if (canBreach && Input.GetButtonDown("c1i"))
            {
                action = ACTION.BREACH;
                actionPerformed = true;
            }

            // A door needs no button press: touching it queues ADVANCE_ROOM once. Clearing canDoor
            // keeps it from being queued again on the next frame.
            if (canDoor)
            {
                canDoor = false;
                action = ACTION.ADVANCE_ROOM;
                actionPerformed = true;
            }
        }
    }

    /// <summary>
    /// Only records what the character may do. Nothing happens until Update queues an action and
    /// WaitForPlayerAction takes it. Touching a Door also trips its Door_handler, which replaces it
    /// with the door prefab.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Fire"))
        {
            actionTarget = other.gameObject;
            canFire = true;
        }

        if (other.CompareTag("Breach"))
        {
            actionTarget = other.gameObject;
            canBreach = true;
        }

        if (other.CompareTag("Wire"))
        {
            actionTarget = other.gameObject;
            canWire = true;
        }

        if (other.CompareTag("Door"))
        {
            actionTarget = other.gameObject;
            canDoor = true;
            other.GetComponent<Door_handler>().tripped = true;
            
        }
    }

    /// <summary>
    /// Doors have no case here because Update clears canDoor itself.
    /// </summary>
    void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Fire"))
        {
            canFire = false;
        }

        if (other.CompareTag("Breach"))
        {
            canBreach = false;
        }

        if (other.CompareTag("Wire"))
        {
            canWire = false;
        }

    }

    /// <summary>
    /// Draws one AP texture per remaining point, spaced 50 pixels apart along the top-left edge.
    /// </summary>
    void OnGUI()
    {
        if (ActionPoints == 1)
        {
            GUI.Label(new Rect(0, 0, 100, 50), AP);
        }
        if (ActionPoints == 2)
        {
            GUI.Label(new Rect(0, 0, 100, 50), AP);
            GUI.Label(new Rect(50, 0, 100, 50), AP);
        }
        if (ActionPoints == 3)
        {
            GUI.Label(new Rect(0, 0, 100, 50), AP);
            GUI.Label(new Rect(50, 0, 100, 50), AP);
            GUI.Label(new Rect(100, 0, 100, 50), AP);
        }
        if (ActionPoints == 4)
        {
            GUI.Label(new Rect(0, 0, 100, 50), AP);
            GUI.Label(new Rect(50, 0, 100, 50), AP);
            GUI.Label(new Rect(100, 0, 100, 50), AP);
            GUI.Label(new Rect(150, 0, 100, 50), AP);
        }
    }

    /// <summary>
    /// A null room gives null rather than an empty list. Otherwise the list holds this room's three
    /// hazard children, active or not, in the order Breach, Fire, Wires.
    /// </summary>
    private List<GameObject> GetHazards(GameObject room)
    {
        if (room == null)
            return null;

        List<GameObject> hazards = new List<GameObject>();
        
        hazards.Add(room.transform.FindChild("Breach").gameObject);
        hazards.Add(room.transform.FindChild("Fire").gameObject);
        hazards.Add(room.transform.FindChild("Wires").gameObject);

        return hazards;
    }

    private List<GameObject> GetActiveHazards(GameObject room)
    {
        return (from g in GetHazards(room) where g.activeInHierarchy select g).ToList<GameObject>();
    }

    private List<GameObject> GetInactiveHazards(GameObject room)
    {
        return (from g in GetHazards(room) where !g.activeInHierarchy select g).ToList<GameObject>();
    }

    /// <summary>
    /// Counts Game_Handler.turnTimer down from timeOut by frame time. At zero it stops every
    /// coroutine on this player and starts EndTurn.
    /// </summary>
    public IEnumerator TurnTimer()
    {
        Debug.Log("Timer");

		Game_Handler handler = GameObject.Find("GameHandler").GetComponent<Game_Handler>();
		handler.turnTimer = handler.timeOut;
		
        while(handler.turnTimer > 0) 
		{
            handler.turnTimer -= Time.deltaTime;
            yield return null;
        }

        Debug.Log("EndTimer");

        StopAllCoroutines();
        StartCoroutine("EndTurn");
    }

    /// <summary>
    /// Start of a turn, called by Game_Handler on the frame it enables this component. It resets
    /// points and the fixed count and then inspects the current room. If no hazard there is active,
    /// the player moves on for free; otherwise the turn waits for an action.
    /// </summary>
    public void FreeMoveToNextRoomCheck()
    {
        // Restart the turn timer
        StopCoroutine("TurnTimer");
		StartCoroutine("TurnTimer");

        ActionPoints = DefaultActionPoints;
        fixed_hazards = 0;

        // ActivateNextRoom sets CurrentRoom to null once the floor's last room has been passed.
        if (CurrentRoom == null)
        {
            throw new UnityException("Current Room not initialised");
        }

        bool AllHazardsDealtWith = true;

        List<GameObject> curhazards = GetHazards(CurrentRoom);
        if (curhazards == null || curhazards.Count == 0)
        {
            throw new UnityException("Why no hazardsa?");
        }

        // Stops at the first active hazard, since one is enough to block the free move.
        for (int i = 0; i < curhazards.Count && AllHazardsDealtWith; i++)
        {
            if (curhazards[i].activeInHierarchy)
            {
                AllHazardsDealtWith = false;
            }
        }

        
        if (AllHazardsDealtWith)
        {
            // Move to next room if all hazards taken care of
            Transform doorcol = CurrentRoom.transform.FindChild("Door_Col");
            // Hides the current room's Door_Col child, opening the way into the next room.
            doorcol.gameObject.SetActive(false);
            ActivateNextRoom();
        }
        else
        {
            // Wait for input if not
            Debug.Log("Wait");
            StartCoroutine("WaitForPlayerAction");
        }
    }

    /// <summary>
    /// Clears this floor's active hazards back into the pool and moves CurrentRoom one level
    /// deeper. It then seeds that room with random hazards and continues through CheckAP.
    /// </summary>
    void ActivateNextRoom()
    {

        // Disable previous room hazards
        Settings hazardsettings = GameObject.Find("Settings").GetComponent<Settings> ();
        List<GameObject> activehazards = hazardsettings.GetHazardManager().GetAllActiveHazardsByPlayerNumber(turnNum);
        // The pool is credited before the objects are hidden, and ReturnHazardToPool clamps the
        // level at the quota.
        hazardsettings.GetHazardManager().ReturnHazardToPool(activehazards.Count);
        foreach (GameObject hazard in activehazards) {
            hazard.SetActive(false);
        }

        Transform nextroom = CurrentRoom.transform.FindChild("Room");
        // With no deeper Room child the floor is finished, and CurrentRoom becomes null.
        CurrentRoom = nextroom != null ? nextroom.gameObject : null;
        if (CurrentRoom == null)
        {
            Debug.Log("BIG WIN");
        }
        else
        {
            // Integer Random.Range excludes its upper bound, so this picks 1, 2 or 3. If the pool
            // has fewer ready hazards than that, the room gets none rather than a partial set.
            int roomhazards = UnityEngine.Random.Range(1, 4);
            if (hazardsettings.GetHazardManager().TotalReadyHazards() < roomhazards)
            {
                roomhazards = 0;
            }
            else
            {
                List<GameObject> currenthazards = GetHazards(CurrentRoom);
                if (currenthazards == null || currenthazards.Count == 0)
                {
                    throw new UnityException ("Why no hazards?");
                }
                if (roomhazards > currenthazards.Count)
                {
                    throw new UnityException("There aren't enough hazards in this room");
                }
                
                for (int i = 0; i < roomhazards; i++)
                {
                    // The list is rebuilt on each pass, so a hazard switched on in an earlier pass
                    // cannot be picked again.
                    List<GameObject> availablehazards = (from g in currenthazards where !g.activeInHierarchy select g).ToList<GameObject>();
                    int chosenhazard = UnityEngine.Random.Range(0, availablehazards.Count);
                    availablehazards[chosenhazard].SetActive(true);
                }

                // The pool is charged after seeding, by the number of hazards actually placed.
                GameObject.Find("Settings").GetComponent<Settings>().GetHazardManager().TakeHazardsFromPool(roomhazards);
            }
            Debug.Log("AActivate Next" + roomhazards);
            StartCoroutine("CheckAP");
        }
    }

    /// <summary>
    /// Clears actionPerformed, polls once per frame until Update queues an action, then passes the
    /// action field to PlayerAction. Clearing first throws away anything queued before the wait
    /// began.
    /// </summary>
    IEnumerator WaitForPlayerAction()
    {
        Debug.Log("Wait");
        actionPerformed = false;
        while (!actionPerformed)
        {
            yield return null;
        }
        StartCoroutine("PlayerAction", action);
    }

    /// <summary>
    /// The action parameter hides the field of the same name. The minigame actions lead back into
    /// the loop through RandomiseSideEffects and CheckAP on a win, or through ApplyAPPenalty and
    /// EndTurn on a loss.
    /// </summary>
    IEnumerator PlayerAction(ACTION action)
    {
        Debug.Log("ACt");
        // Spend an action point
        if (action > ACTION.NONE && action <= ACTION.BREACH)
        {
            ActionPoints -= 1;
            Debug.Log(ActionPoints);
        }

        // Perform action
        switch (action)
        {
            case ACTION.ADVANCE_ROOM:
                {
                    ActivateNextRoom();
                    break;
                }
            case ACTION.OPEN_BOX:
                StartCoroutine("OpenContainer");
                break;
            case ACTION.WIRES:
                // Clearing the flag means another WIRES action needs a fresh trigger entry.
                canWire = false;
                // Load minigame
                StartCoroutine("PlayPuzzle", ACTION.WIRES);
                break;
            case ACTION.FIRE:
                canFire = false;
                // Load minigame
                Debug.Log("PuzzleFre");
                StartCoroutine("PlayPuzzle", ACTION.FIRE);
                break;
            case ACTION.BREACH:
                canBreach = false;
                // Load minigame
                StartCoroutine("PlayPuzzle", ACTION.BREACH);
                break;
            default:
                break;
        }
        yield return null;

    }

    /// <summary>
    /// Spawns the minigame for the action, swaps the main camera for that game's camera and freezes
    /// input, then polls GetState every frame until it leaves PLAYING. On a loss or a win it
    /// destroys the instance by name and restores the camera and controls. A loss then applies the
    /// penalty. A win counts the hazard as fixed, returns it to the pool, hides it and rolls side
    /// effects.
    /// </summary>
    IEnumerator PlayPuzzle(ACTION action)
    {
        MiniGame game = null;
        string gamename = String.Empty;
        Camera cam = null;

        switch(action)
        {
            case ACTION.WIRES:
            {
                var go = (GameObject)GameObject.Instantiate(Resources.Load("MashingMinigame/Prefabs/MashingMiniGame"));
                // The result step finds and destroys the instance by this name.
                go.name = gamename = "WireGame";
                game = go.GetComponentInChildren<ButtonMasherController>();

                GameObject.Find("Main Camera").GetComponent<Camera>().enabled = false;
                cam = GameObject.Find ("WireCam").GetComponent<Camera>();
                cam.enabled = true; 
                DisablePlayerControls();
                
                break;
            }
            case ACTION.FIRE:
            {
                var go = (GameObject)GameObject.Instantiate(Resources.Load("MashingMinigame/Prefabs/MashingMiniGame"));
                go.name = gamename = "FireGame";
                game = go.GetComponentInChildren<ButtonMasherController>();

                GameObject.Find("Main Camera").GetComponent<Camera>().enabled = false;
                cam = GameObject.Find ("MashCamera").GetComponent<Camera>();
                cam.enabled = true; 
           		DisablePlayerControls();

                break;
            }
            case ACTION.BREACH:
            {
                var go = (GameObject)GameObject.Instantiate(Resources.Load("Breach/Prefabs/BreachController"), new Vector3(131.6f, 17.5f, 105.7f), Quaternion.identity);
                go.name = gamename = "BreachGame";
                game = go.GetComponentInChildren<Controller>();
                
                GameObject.Find("Main Camera").GetComponent<Camera>().enabled = false;
                cam = GameObject.Find ("BreachCam").GetComponent<Camera>();
                cam.enabled = true; 
                DisablePlayerControls();
                
                break;
            }
            default:
                break;
        }

        // Any action other than the three puzzle actions leaves game null and throws here.
        if (game == null)
        {
            throw new UnityException("PlayPuzzle: NullPuzzle MiniGame");
        }

        MiniGame.STATE result = MiniGame.STATE.PLAYING;
        // Keeps the first state that is not PLAYING, and the switch below acts on it.
        while ((result = game.GetState()) == MiniGame.STATE.PLAYING)
        {
            yield return null;
        }

        switch(result)
        {
            case MiniGame.STATE.LOST:
            {
                Debug.Log("LOST");
                Destroy(GameObject.Find(gamename));
                cam.enabled = false;
                GameObject.Find("Main Camera").GetComponent<Camera>().enabled = true; 
                EnablePlayerControls();

                StartCoroutine("ApplyAPPenalty");
                break;
            }
            case MiniGame.STATE.WON:
            {
                Debug.Log("WON");
                Destroy(GameObject.Find(gamename));
                cam.enabled = false;
                GameObject.Find("Main Camera").GetComponent<Camera>().enabled = true; 
                EnablePlayerControls();

                ++fixed_hazards;

                GameObject.Find("Settings").GetComponent<Settings>().GetHazardManager().ReturnHazardToPool(1);
                // actionTarget is the last tagged trigger entered, and it is the hazard hidden
                // here.
                actionTarget.SetActive(false);

                StartCoroutine("RandomiseSideEffects");
                break;
            }
        }
        yield return null;
    }

    /// <summary>
    /// Toggles up to GetSideEffectsLimit() distinct hazards, picked at random across all floors.
    /// Removing a picked hazard from the list stops it being toggled twice.
    /// </summary>
    IEnumerator RandomiseSideEffects()
    {
        // GetAllHazards covers every player's floor, so side effects can switch hazards on or off
        // on other floors as well.
        Debug.Log("RandSideEffect");
        // Get numsideeffects from Settings
        Settings settings = GameObject.Find("Settings").GetComponent<Settings>();
        int numSideEffects = settings.GetSideEffectsLimit();
        
        // Get all objectives from Settings
        List<GameObject> hazards = settings.GetHazardManager().GetAllHazards();
        
        // Loop for numsideeffects
        while(numSideEffects > 0)
        {
            // choose an objective
            --numSideEffects;
            // Example: with 12 hazards and a limit of 2, the first draw picks from 0 to 11 and the
            // chosen hazard is flipped and removed. The second draw then picks from 0 to 10.
            int r = UnityEngine.Random.Range(0, hazards.Count);
            
            // invert the objective
            hazards[r].SetActive(!hazards[r].activeInHierarchy);
            
            // remove objective from list
            hazards.Remove(hazards[r]);
        }
        
        // Waits one frame before CheckAP decides whether the turn goes on.
        yield return null;
        
        // Check if total Actionpoints has been used
        StartCoroutine("CheckAP");
    }
    
    /// <summary>
    /// Yields one frame and then continues the loop through CheckAP.
    /// </summary>
    IEnumerator OpenContainer(GameObject box)
    {
        Debug.Log("OpenCont");
        yield return null;
        
        //Check for AP
        StartCoroutine("CheckAP");
    }

    /// <summary>
    /// Example: both fields start at 0. The first call sets old_max_ap to 0 and max_ap to -1, after
    /// which the test holds and later calls change nothing. Either way the turn ends.
    /// </summary>
    IEnumerator ApplyAPPenalty()
    {
        // Reduce max action points once
        Debug.Log("ApplyAPPen");
        if (old_max_ap > max_ap)
		{}
	else 
	{
        old_max_ap = max_ap;
        max_ap -= 1;
	

	}
        yield return null;
        StartCoroutine("EndTurn");
    }
    
    /// <summary>
    /// Routes the action loop: with points left it waits for the next action, otherwise it ends the
    /// turn.
    /// </summary>
    IEnumerator CheckAP()
    {
        Debug.Log("CheckAP");
        if(ActionPoints > 0)
        {
            StartCoroutine("WaitForPlayerAction");
        }
        else
        {
            StartCoroutine("EndTurn");
        }
        yield return null;
    }
    
    /// <summary>
    /// Settles the turn. Each active hazard on this floor costs one share of ship health and each
    /// fixed hazard restores one, where a share is shipMaxHealth / GetNyetLimit() in integer
    /// division. For example, a maximum of 180 and a limit of 6 give 30 per hazard. It then clears
    /// the floor's hazards, pauses, and advances the turn number, which makes Game_Handler disable
    /// this player and enable the next.
    /// </summary>
    IEnumerator EndTurn()
    {
        Debug.Log ("EndTurn");
        // Disabling a MonoBehaviour does not stop its coroutines, so this player's TurnTimer is
        // stopped here, or it would go on counting the next turns down and end them.
        StopCoroutine("TurnTimer");

        // Damage Ship!!!
        Settings settings = GameObject.Find("Settings").GetComponent<Settings>();
		List<GameObject> activehazards = settings.GetHazardManager().GetAllActiveHazardsByPlayerNumber(turnNum);
        Game_Handler ship_handler = GameObject.Find("GameHandler") .GetComponent<Game_Handler>();
/*THIS IS WHERE THE SHIP HEALTH IS UPDATED*/
		ship_handler.shipHealth -= activehazards.Count * (ship_handler.shipMaxHealth / settings.GetNyetLimit());
		ship_handler.shipHealth += fixed_hazards * (ship_handler.shipMaxHealth / settings.GetNyetLimit());

        fixed_hazards = 0;

		settings.GetHazardManager().ReturnHazardToPool(activehazards.Count);

		foreach (GameObject hazard in activehazards)
		{
			hazard.SetActive(false);
		}

        DisablePlayerControls();
        // Yielding a started coroutine waits for it to finish, so controls stay off for
        // SwitchTurnTimeout seconds.
        yield return StartCoroutine("DisplayShipDamage", ship_handler.shipHealth);
        EnablePlayerControls();
        
        // Explode is started, but the turn still advances below.
        if (ship_handler.shipHealth <= 0)
        {
            // KABOOM
            StartCoroutine ("Explode");
        }
        
        // The next FreeMoveToNextRoomCheck resets turnTimer to timeOut.
        gameSettings.GetComponent<Game_Handler>().turnTimer = 100;
        // Game_Handler.Update wraps this number back to 1 once it exceeds max.
        gameSettings.GetComponent<Game_Handler>().turnNumber = gameSettings.GetComponent<Game_Handler>().turnNumber + 1;
        gameSettings.GetComponent<Game_Handler>().started = false;

        yield return null;
    }
    
    
    IEnumerator DisplayShipDamage(int ship_health)
    {
        Debug.Log("SHIPDAMAGE " + SwitchTurnTimeout);
        // WaitForSeconds counts scaled game time.
        yield return new WaitForSeconds(SwitchTurnTimeout);
    }
    
    IEnumerator Explode()
    {
        Debug.Log("KABOOOOOOM!");
        yield return null;
    }
}
