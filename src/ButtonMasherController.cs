using UnityEngine;

/// <summary>
/// The Wires and Fire mini-game: WON when c1i has been pressed pressesNeeded times before
/// timeLimit seconds run out, LOST when the time runs out first.
/// </summary>
public class ButtonMasherController : MiniGame {
    public int pressesNeeded = 10;
    public float timeLimit = 5f;
    private int presses;
    private float elapsed;

    // Update is called once per frame
    void Update() {
        if (state != STATE.PLAYING)
            return;

        elapsed += Time.deltaTime;
        if (Input.GetButtonDown("c1i"))
        {
            ++presses;
        }

        if (presses >= pressesNeeded)
        {
            state = STATE.WON;
        }
        else if (elapsed >= timeLimit)
        {
            state = STATE.LOST;
        }
    }

    void OnGUI()
    {
        GUI.Label(new Rect(10, 60, 200, 50), "Mash c1i: " + presses + "/" + pressesNeeded);
        GUI.Label(new Rect(10, 110, 200, 50), "Time left: " + (timeLimit - elapsed).ToString("0.0"));
    }
}
