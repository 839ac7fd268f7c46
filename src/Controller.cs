using UnityEngine;

/// <summary>
/// The Breach mini-game: the patch is welded by holding c1i for weldTime seconds; letting go starts
/// the weld again. WON when the weld is done, LOST when timeLimit seconds run out first.
/// </summary>
public class Controller : MiniGame {
    public float weldTime = 2f;
    public float timeLimit = 8f;
    private float welded;
    private float elapsed;

    // Update is called once per frame
    void Update() {
        if (state != STATE.PLAYING)
            return;

        elapsed += Time.deltaTime;
        welded = Input.GetButton("c1i") ? welded + Time.deltaTime : 0;

        if (welded >= weldTime)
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
        GUI.Label(new Rect(10, 60, 200, 50), "Weld (hold c1i): " + (int)(100 * welded / weldTime) + "%");
        GUI.Label(new Rect(10, 110, 200, 50), "Time left: " + (timeLimit - elapsed).ToString("0.0"));
    }
}
