/*
 * Runs a rhythm bonus round in which notes move along three lanes and a press in the right lane,
 * when a note is near targetY, scores and plays that note's pitch. Start creates the hidden
 * stadium and character and a fixed pool of 59 PiccNote objects in a static list, then subscribes
 * to GameEventManager events. BonusPiccStart zeroes the timer, shows the objects, reloads the note
 * chart through resetPiccNotes and places the camera. Update branches on MasterManager.mode: the
 * wait mode switches to play on any press, and the play mode reads one lane, moves and animates
 * notes, scores hits, charges stray presses, and fires the end event once no note is alive.
 */
using System.Collections.Generic;
using UnityEngine;

public class BonusPiccManager : MonoBehaviour
{
    public Transform stadiumPrefab;
    public Transform michPrefab;
    private Transform stadium;
    private Transform mich;

    /// <summary>
    /// Index order matters: updatePlay checks piccNotes[0] to decide when stray presses start
    /// costing points.
    /// </summary>
    public static List<PiccNote> piccNotes;

    /// <summary>
    /// Seconds spent in play mode, zeroed by BonusPiccStart.
    /// </summary>
    public static float timePlayed;
    /// <summary>
    /// Hit line at 75% of the screen height, e.g. 1152 on a 1536-pixel screen; it is computed once
    /// in Start, so a later resolution change does not move it.
    /// </summary>
    public static float targetY;

    //-------------------------
    private void Start()
    {
        stadium = (Transform)Instantiate(stadiumPrefab);
        stadium.transform.gameObject.SetActive(false);

        mich = (Transform)Instantiate(michPrefab);
        mich.transform.gameObject.SetActive(false);

        piccNotes = new List<PiccNote>();
        // The 59 entries match indices 0 to 58 set in resetPiccNotes, so changing the chart means
        // changing this count as well.
        for (int i = 0; i < 59; ++i) // init notes
        {
            PiccNote note = new PiccNote(string.Empty, 0f, 0);
            piccNotes.Add(note);
        }

        targetY = Screen.height * 0.75f;

        GameEventManager.BonusPiccStart += BonusPiccStart;
        GameEventManager.RoundStart += RoundStart;
        GameEventManager.GameStart += RoundStart;
        // Starting the other bonus round hides this round's objects too.
        GameEventManager.BonusFTStart += RoundStart;
    }

    //-------------------------
    public void RoundStart()
    {
        stadium.transform.gameObject.SetActive(false);
        mich.transform.gameObject.SetActive(false);
    }

    //-------------------------
    public void BonusPiccStart()
    {
        timePlayed = 0f;

        stadium.transform.gameObject.SetActive(true);
        stadium.transform.position = new Vector3(0, 0, -100);

        mich.transform.gameObject.SetActive(true);
        mich.transform.position = new Vector3(12.5f, 0.25f, -76f);
        mich.animation.CrossFade("pose1");

        // The note chart is rebuilt on every start, so the round can be replayed.
        resetPiccNotes();

        Camera.main.transform.rotation = Quaternion.Euler(0f, 90f, 0f);
        Camera.main.transform.position = new Vector3(11.95f, 0.53f, -75.895f);
    }

    //-------------------------
    private void Update()
    {
        if (MasterManager.mode == "bonusPiccWait")
        {
            updateWait();
        }
        else if (MasterManager.mode == "bonusPiccPlay")
        {
            updatePlay();
        }
        else if (MasterManager.mode == "bonusPiccEnd")
        {
            updateEnd();
        }
    }

    //-------------------------
    private void updateWait()
    {
        // Any touch beginning below the top 180 pixels, or any of the three buttons, starts play
        // by setting the mode directly.
        bool anyInput = false;

        if (MasterManager.isTouch)
        {
            for (int i = 0; i < Input.touchCount; ++i)
            {
                if (Input.touches[i].phase == TouchPhase.Began)
                {
                    if (Input.touches[i].position.y < Screen.height - 180)
                    {
                        anyInput = true;
                    }
                }
            }
        }
        else
        {
            if (Input.GetButtonDown("GoRight"))
            {
                anyInput = true;
            }
            if (Input.GetButtonDown("GoLeft"))
            {
                anyInput = true;
            }
            if (Input.GetButtonDown("Jump"))
            {
                anyInput = true;
            }
        }

        if (anyInput)
        {
            MasterManager.mode = "bonusPiccPlay";
        }
    }

    //-------------------------
    private void updatePlay()
    {
        bool anyInput = false;
        // -1 means no lane, which never matches a note.
        int lane = -1;

        if (MasterManager.isTouch)
        {
            // Only the first qualifying touch of the frame is used, because anyInput ends the
            // loop.
            for (int i = 0; i < Input.touchCount && !anyInput; ++i)
            {
                if (Input.touches[i].phase == TouchPhase.Began)
                {
                    if (Input.touches[i].position.y < Screen.height - 180)
                    {
                        anyInput = true;

                        // piccNoteLanes holds each lane's left x: lanes are 240 wide with 20
                        // pixels of slack on iPad, else 120 with 10. A lane at 100 on a non-iPad
                        // screen accepts x from 90 to 230, and the first matching lane wins where
                        // they overlap. A touch outside every lane still counts as input, with
                        // lane -1.
                        if (MasterManager.guiType == "iPad")
                        {
                            for (int j = 0; j < MasterManager.piccNoteLanes.Length && lane < 0; ++j)
                            {
                                if (Input.touches[i].position.x >= MasterManager.piccNoteLanes[j] - 20)
                                {
                                    if (Input.touches[i].position.x <= MasterManager.piccNoteLanes[j] + 240 + 20)
                                    {
                                        lane = j;
                                    }
                                }
                            }
                        }
                        else
                        {
                            for (int j = 0; j < MasterManager.piccNoteLanes.Length && lane < 0; ++j)
                            {
                                if (Input.touches[i].position.x >= MasterManager.piccNoteLanes[j] - 10)
                                {
                                    if (Input.touches[i].position.x <= MasterManager.piccNoteLanes[j] + 120 + 10)
                                    {
                                        lane = j;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        else
        {
            // GoLeft maps to lane 0, Jump to 1 and GoRight to 2; if several are pressed at once,
            // the later check wins.
            if (Input.GetButtonDown("GoRight"))
            {
                anyInput = true;
                lane = 2;
            }
            if (Input.GetButtonDown("GoLeft"))
            {
                anyInput = true;
                lane = 0;
            }
            if (Input.GetButtonDown("Jump"))
            {
                anyInput = true;
                lane = 1;
            }
        }

        timePlayed += Time.deltaTime;

        // noNoteAlive stays true only when no note is alive, and that ends the round below.
        bool noNoteAlive = true;

        for (int i = 0; i < piccNotes.Count; ++i)
        {
            if (piccNotes[i].isAlive)
            {
                noNoteAlive = false;

                // A played note steps through frames 2 to 5 every 0.05 seconds and dies after 0.2
                // seconds.
                if (piccNotes[i].wasPlayed)
                {
                    piccNotes[i].animTime += Time.deltaTime;

                    if (piccNotes[i].animTime < 0.05f)
                    {
                        piccNotes[i].frame = 2;
                    }
                    else if (piccNotes[i].animTime < 0.1f)
                    {
                        piccNotes[i].frame = 3;
                    }
                    else if (piccNotes[i].animTime < 0.15f)
                    {
                        piccNotes[i].frame = 4;
                    }
                    else if (piccNotes[i].animTime < 0.2f)
                    {
                        piccNotes[i].frame = 5;
                    }
                    else
                    {
                        piccNotes[i].isAlive = false;
                    }
                }
                else
                {
                    if (anyInput && lane == piccNotes[i].lane)
                    {
                        // Hit window around targetY: under 300 pixels on iPad, under 150
                        // otherwise.
                        if ((MasterManager.guiType == "iPad" && Mathf.Abs(piccNotes[i].yPos - targetY) < 300) ||
                            (MasterManager.guiType != "iPad" && Mathf.Abs(piccNotes[i].yPos - targetY) < 150))
                        {
                            piccNotes[i].wasPlayed = true;
                            MasterManager.currentScore += 10;
                            AudioManager.playPicc(piccNotes[i].pitch);
                            // Clearing anyInput lets one press score at most one note; notes later
                            // in the list no longer see it.
                            anyInput = false;

                            // Picks a random pose from 1 to 4 and retries until it differs from
                            // Michelle.prevAnim, so the same pose never plays twice in a row.
                            string anim = Michelle.prevAnim;
                            while (anim == Michelle.prevAnim)
                            {
                                anim = "pose" + (Random.Range(0, 4) + 1);
                            }
                            mich.animation.CrossFade(anim);
                            Michelle.prevAnim = anim;
                        }
                    }
                    // Unplayed notes advance at 1500 pixels per second on iPad, 750 otherwise, and
                    // die once yPos passes 300 pixels beyond the screen height.
                    if (!piccNotes[i].wasPlayed)
                    {
                        if (MasterManager.guiType == "iPad")
                        {
                            piccNotes[i].yPos += 1500 * Time.deltaTime;
                        }
                        else
                        {
                            piccNotes[i].yPos += 750 * Time.deltaTime;
                        }

                        if (piccNotes[i].yPos > Screen.height + 300)
                        {
                            piccNotes[i].isAlive = false;
                        }
                    }
                }
            }
        }

        // A press that hit nothing costs 5 points, floored at 0, but only once piccNotes[0] is no
        // longer alive.
        if (anyInput && !piccNotes[0].isAlive)
        {
            MasterManager.currentScore -= 5;
            if (MasterManager.currentScore < 0)
            {
                MasterManager.currentScore = 0;
            }
            AudioManager.trombone.Play();
        }

        if (noNoteAlive)
        {
            GameEventManager.TriggerBonusPiccEnd();
        }
    }

    //-------------------------
    private void updateEnd()
    {
    }

    //-------------------------
    private void resetPiccNotes()
    {
        // Each call sets the pitch name later passed to AudioManager.playPicc, a number that rises
        // from 0 to 512 down the list, and a lane from 0 to 2 matching the keyboard lanes in
        // updatePlay.
        piccNotes[0].reset("As7", 0, 0);
        piccNotes[1].reset("B3", 8, 1);
        piccNotes[2].reset("C16", 12, 2);
        piccNotes[3].reset("As7", 32, 0);
        piccNotes[4].reset("B3", 40, 1);
        piccNotes[5].reset("C16", 44, 2);
        piccNotes[6].reset("As7", 64, 0);
        piccNotes[7].reset("B3", 72, 1);
        piccNotes[8].reset("C11", 76, 2);
        piccNotes[9].reset("Cs7", 88, 0);
        piccNotes[10].reset("D28", 96, 1);
        piccNotes[11].reset("C7", 128, 0);
        piccNotes[12].reset("Cs3", 136, 1);
        piccNotes[13].reset("D7", 140, 2);
        piccNotes[14].reset("D7", 148, 2);
        piccNotes[15].reset("Cs3", 156, 1);
        piccNotes[16].reset("C7", 160, 0);
        piccNotes[17].reset("Cs7", 168, 1);
        piccNotes[18].reset("D14", 172, 2);
        piccNotes[19].reset("As3", 188, 0);
        piccNotes[20].reset("G7", 192, 2);
        piccNotes[21].reset("D3", 200, 1);
        piccNotes[22].reset("F7", 204, 2);
        piccNotes[23].reset("C3", 212, 0);
        piccNotes[24].reset("Ds7", 216, 1);
        piccNotes[25].reset("D7", 224, 1);
        piccNotes[26].reset("Cs3", 232, 0);
        piccNotes[27].reset("C7", 236, 2);
        piccNotes[28].reset("B3", 244, 1);
        piccNotes[29].reset("As7", 248, 0);
        piccNotes[30].reset("As7", 256, 0);
        piccNotes[31].reset("B3", 264, 1);
        piccNotes[32].reset("C16", 268, 2);
        piccNotes[33].reset("As7", 288, 0);
        piccNotes[34].reset("B3", 296, 1);
        piccNotes[35].reset("C16", 300, 2);
        piccNotes[36].reset("Ds14", 320, 1);
        piccNotes[37].reset("F7", 336, 2);
        piccNotes[38].reset("Ds7", 344, 1);
        piccNotes[39].reset("C27", 352, 0);
        piccNotes[40].reset("D3", 380, 0);
        piccNotes[41].reset("Ds3", 384, 1);
        piccNotes[42].reset("D3", 388, 0);
        piccNotes[43].reset("Ds3", 392, 1);
        piccNotes[44].reset("D3", 396, 0);
        piccNotes[45].reset("Ds3", 400, 1);
        piccNotes[46].reset("D3", 404, 0);
        piccNotes[47].reset("Ds3", 408, 1);
        piccNotes[48].reset("F3", 412, 2);
        piccNotes[49].reset("G3", 416, 1);
        piccNotes[50].reset("Fs3", 420, 0);
        piccNotes[51].reset("G3", 424, 1);
        piccNotes[52].reset("Gs10", 428, 2);
        piccNotes[53].reset("G7", 440, 1);
        piccNotes[54].reset("C14", 448, 0);
        piccNotes[55].reset("D14", 464, 1);
        piccNotes[56].reset("Ds6", 480, 2);
        piccNotes[57].reset("F15", 496, 1);
        piccNotes[58].reset("G34", 512, 2);
    }
}
