/*
 * Runs a bonus round in which a character juggles batons between two hands while the player times
 * throws with left and right presses. Start creates the stadium and character once and subscribes
 * to GameEventManager events. BonusFTStart shows and places them, spawns the first baton and moves
 * the camera, while RoundStart, hooked to every other round start, hides them and kills live
 * batons. Update branches on the shared MasterManager.mode string: the wait mode launches the
 * batons, and the play mode moves them, scores catches, spawns more and ends the round when
 * timeLeft runs out. Batons are pooled, so dead ones are reused before new ones are instantiated.
 */
using System.Collections.Generic;
using UnityEngine;

public class BonusFTManager : MonoBehaviour
{
    /// <summary>
    /// Prefabs are instantiated once in Start; the private fields below hold those instances for
    /// the life of the component.
    /// </summary>
    public Transform stadiumPrefab;
    public Transform ftPrefab;
    public Transform batonPrefab;
    private Transform stadium;
    private Transform ft;
    /// <summary>
    /// Pool of every baton ever spawned, alive or not; entries are never removed, only deactivated
    /// and later reused by spawnBaton.
    /// </summary>
    private List<Transform> batons;

    private float ftRightZ; // each hand's z coordinate when ft is active
    private float ftLeftZ;
    private float batonStartY; // initial y coordinate for each baton when spawned
    private float batonToFTDistX; // x distance between each baton and ft
    private float handToFTDistZ; // z distance between each hand and ft
    /// <summary>
    /// Also sets the catch height: a falling baton can be caught only below firstBatonY + 0.45,
    /// i.e. 0.8.
    /// </summary>
    private float firstBatonY;
    private float throwPowerMin; // min throw power for this level
    private float throwPowerMax; // max throw power for this level

    /// <summary>
    /// Seconds until the next extra baton; it counts down only in updatePlay, so the wait phase
    /// does not consume it.
    /// </summary>
    private float nextBatonSpawnTime;

    /// <summary>
    /// Seconds left in the bonus round, set to 40 by BonusFTStart and clamped at 0 when it expires.
    /// </summary>
    public static float timeLeft;

    //-------------------------
    private void Start()
    {
        // Instances stay hidden until BonusFTStart; RoundStart and BonusFTStart use them, so Start
        // must run before any of the subscribed events fire.
        stadium = (Transform)Instantiate(stadiumPrefab);
        stadium.transform.gameObject.SetActive(false);

        ft = (Transform)Instantiate(ftPrefab);
        ft.transform.gameObject.SetActive(false);

        batons = new List<Transform>();
        batonStartY = 3f;
        batonToFTDistX = 0.08f;
        handToFTDistZ = 0.21f;
        firstBatonY = 0.35f;
        throwPowerMin = 3.39f;
        throwPowerMax = 3.4f;

        // BonusPiccStart, RoundStart and GameStart all route to RoundStart, so any other round
        // beginning hides this round's objects.
        GameEventManager.BonusFTStart += BonusFTStart;
        GameEventManager.BonusPiccStart += RoundStart;
        GameEventManager.RoundStart += RoundStart;
        GameEventManager.GameStart += RoundStart;
    }

    //-------------------------
    public void RoundStart()
    {
        stadium.transform.gameObject.SetActive(false);
        ft.transform.gameObject.SetActive(false);

        // Only live batons are deactivated; the pool itself is kept for reuse.
        for (int i = 0; i < batons.Count; ++i)
        {
            Baton baton = batons[i].GetComponent("Baton") as Baton;
            if (baton.isAlive)
            {
                baton.deactivate();
            }
        }
    }

    //-------------------------
    public void BonusFTStart()
    {
        // The round lasts 40 seconds of play time.
        timeLeft = 40f;
        // The first extra baton appears 3 to 6 seconds into play.
        nextBatonSpawnTime = UnityEngine.Random.Range(3f, 6f);

        stadium.transform.gameObject.SetActive(true);
        stadium.transform.position = new Vector3(0, 0, -100);

        ft.transform.gameObject.SetActive(true);
        ft.transform.position = new Vector3(12.5f, 0.23f, -76f);
        // With ft at z = -76 and handToFTDistZ = 0.21, the right hand sits at z = -75.79 and the
        // left at z = -76.21.
        ftRightZ = ft.transform.position.z + handToFTDistZ;
        ftLeftZ = ft.transform.position.z - handToFTDistZ;

        // Batons left over from an earlier run are cleared before the first one is placed.
        for (int i = 0; i < batons.Count; ++i)
        {
            Baton baton = batons[i].GetComponent("Baton") as Baton;
            if (baton.isAlive)
            {
                baton.deactivate();
            }
        }
        // The first baton starts low, at firstBatonY in the right hand.
        spawnBaton(true);

        // The camera is placed beside the character, looking along +x at it.
        Camera.main.transform.rotation = Quaternion.Euler(5f, 90f, 0f);
        Camera.main.transform.position = new Vector3(10.5f, 1.3f, -76f);
    }

    //-------------------------
    private void Update()
    {
        // Modes other than these three leave this component idle.
        if (MasterManager.mode == "bonusFTWait")
        {
            updateWait();
        }
        else if (MasterManager.mode == "bonusFTPlay")
        {
            updatePlay();
        }
        else if (MasterManager.mode == "bonusFTEnd")
        {
            updateEnd();
        }
    }

    //-------------------------
    private void updateWait()
    {
        // A touch counts only when it begins below the top 180 pixels; the left half of the screen
        // means left and the right half means right.
        bool goingRight = false;
        bool goingLeft = false;

        if (MasterManager.isTouch)
        {
            for (int i = 0; i < Input.touchCount; ++i)
            {
                if (Input.touches[i].phase == TouchPhase.Began)
                {
                    if (Input.touches[i].position.y < Screen.height - 180)
                    {
                        if (Input.touches[i].position.x < 0.5 * Screen.width)
                        {
                            goingLeft = true;
                        }
                        else
                        {
                            goingRight = true;
                        }
                    }
                }
            }
        }
        else
        {
            if (Input.GetButtonDown("GoRight"))
            {
                goingRight = true;
            }
            if (Input.GetButtonDown("GoLeft"))
            {
                goingLeft = true;
            }
        }

        // Only a left press starts play: every live baton gets a random upward speed, which is
        // stored in throwVel for the z steering in updatePlay, and then the play event is
        // triggered.
        if (goingLeft)
        {
            ft.animation.CrossFade("FT_Throw1");
            for (int i = 0; i < batons.Count; ++i)
            {
                Baton baton = batons[i].GetComponent("Baton") as Baton;
                if (baton.isAlive)
                {
                    baton.vel.y = UnityEngine.Random.Range(throwPowerMin, throwPowerMax);
                    baton.throwVel = baton.vel.y;
                    baton.toHand = "left";
                }
            }

            GameEventManager.TriggerBonusFTPlay();
        }
        else if (goingRight)
        {
            // A right press here only plays the throw animation and leaves the round waiting.
            ft.animation.CrossFade("FT_Throw2");
        }
    }

    //-------------------------
    private void updatePlay()
    {
        bool goingRight = false;
        bool goingLeft = false;
        // In play the mapping is mirrored: a touch on the left half or the GoLeft button sets
        // goingRight, and the right side sets goingLeft.
        if (MasterManager.isTouch)
        {
            for (int i = 0; i < Input.touchCount; ++i)
            {
                if (Input.touches[i].phase == TouchPhase.Began)
                {
                    if (Input.touches[i].position.y < Screen.height - 180)
                    {
                        if (Input.touches[i].position.x < 0.5 * Screen.width)
                        {
                            goingRight = true;
                        }
                        else
                        {
                            goingLeft = true;
                        }
                    }
                }
            }
        }
        else
        {
            if (Input.GetButtonDown("GoRight"))
            {
                goingLeft = true;
            }
            if (Input.GetButtonDown("GoLeft"))
            {
                goingRight = true;
            }
        }

        for (int i = 0; i < batons.Count; ++i)
        {
            Baton baton = batons[i].GetComponent("Baton") as Baton;

            if (baton.isAlive)
            {
                // Spins the baton about its x axis at rotateSpeed degrees per second.
                batons[i].Rotate(baton.rotateSpeed * Time.deltaTime, 0f, 0f);

                // Simple gravity: accel.y is subtracted from the vertical speed each frame before
                // the move.
                baton.vel.y -= baton.accel.y * Time.deltaTime;
                baton.transform.Translate(0, baton.vel.y * Time.deltaTime, baton.vel.z * Time.deltaTime, Space.World);

                Vector3 temp = batons[i].transform.position;
                if (!baton.isBouncing)
                {
                    if (baton.toHand == "left")
                    {
                        // While in flight, z is steered by the ratio vel.y / throwVel, which is 1
                        // at launch, 0 at the apex and -1 when falling back at launch speed; for
                        // "left" that gives ftRightZ, then ft's z, then ftRightZ - 0.42 = ftLeftZ.
                        // Batons marked "rightStart" or "leftStart" keep their z and fall straight
                        // down.
                        temp.z = ftRightZ - handToFTDistZ * (1f - baton.vel.y / baton.throwVel);
                    }
                    else if (baton.toHand == "right")
                    {
                        temp.z = ftLeftZ + handToFTDistZ * (1f - baton.vel.y / baton.throwVel);
                    }
                }
                batons[i].transform.position = temp;

                // On reaching the ground the baton is clamped to y = 0 and bounces up at speed 2
                // and sideways at 1.5. The trombone sounds only on the first contact, and from
                // then on isBouncing stops the z steering and any catch.
                if (batons[i].transform.position.y <= 0)
                {
                    batons[i].transform.position = new Vector3(batons[i].transform.position.x, 0, batons[i].transform.position.z);
                    if (!baton.isBouncing)
                    {
                        AudioManager.trombone.Play();
                    }
                    baton.vel.y = 2f;
                    // A baton headed for "left" rolls toward -z and flips its spin on every
                    // bounce; any other rolls toward +z and flips only from the second bounce on.
                    if (baton.toHand == "left")
                    {
                        baton.vel.z = -1.5f;
                        baton.rotateSpeed *= -1f;
                    }
                    else
                    {
                        baton.vel.z = 1.5f;
                        if (baton.isBouncing)
                        {
                            baton.rotateSpeed *= -1f;
                        }
                    }

                    baton.isBouncing = true;
                }
                // A bouncing baton is removed once it is more than 4 units from the character
                // along z.
                if (baton.isBouncing &&
                    (batons[i].transform.position.z > ft.transform.position.z + 4f
                    || batons[i].transform.position.z < ft.transform.position.z - 4f))
                {
                    baton.deactivate();
                }
            }
        }

        // One press catches every matching baton at once: not bouncing, bound for "left" or
        // "leftStart", already falling, and below 0.8. Each caught baton is thrown back toward the
        // other hand and scores 20 if isOnFire, else 10.
        if (goingRight)
        {
            ft.animation.CrossFade("FT_Throw2");

            for (int i = 0; i < batons.Count; ++i)
            {
                Baton baton = batons[i].GetComponent("Baton") as Baton;
                if (!baton.isBouncing)
                {
                    if (baton.toHand == "left" || baton.toHand == "leftStart")
                    {
                        if (baton.vel.y < 0)
                        {
                            if (batons[i].transform.position.y < firstBatonY + 0.45f)
                            {
                                baton.vel.y = Random.Range(throwPowerMin, throwPowerMax);
                                baton.throwVel = baton.vel.y;
                                baton.toHand = "right";
                                baton.thrown();

                                if (baton.isOnFire)
                                {
                                    MasterManager.currentScore += 20f;
                                }
                                else
                                {
                                    MasterManager.currentScore += 10f;
                                }

                                AudioManager.snareDrum.Play();
                            }
                        }
                    }
                }
            }
        }
        else if (goingLeft)
        {
            // Mirror of the branch above for batons bound for "right" or "rightStart".
            ft.animation.CrossFade("FT_Throw1");

            for (int i = 0; i < batons.Count; ++i)
            {
                Baton baton = batons[i].GetComponent("Baton") as Baton;
                if (!baton.isBouncing)
                {
                    if (baton.toHand == "right" || baton.toHand == "rightStart")
                    {
                        if (baton.vel.y < 0)
                        {
                            if (batons[i].transform.position.y < firstBatonY + 0.45f)
                            {
                                baton.vel.y = Random.Range(throwPowerMin, throwPowerMax);
                                baton.throwVel = baton.vel.y;
                                baton.toHand = "left";
                                baton.thrown();

                                if (baton.isOnFire)
                                {
                                    MasterManager.currentScore += 20f;
                                }
                                else
                                {
                                    MasterManager.currentScore += 10f;
                                }

                                AudioManager.snareDrum.Play();
                            }
                        }
                    }
                }
            }
        }

        nextBatonSpawnTime -= Time.deltaTime;
        // After each spawn the next one is scheduled a fresh 3 to 6 seconds later.
        if (nextBatonSpawnTime <= 0f)
        {
            spawnBaton();
            nextBatonSpawnTime = UnityEngine.Random.Range(3f, 6f);
        }

        timeLeft -= Time.deltaTime;
        // The end event fires on the frame the timer reaches zero, and the timer is held at 0.
        if (timeLeft <= 0f)
        {
            timeLeft = 0f;
            GameEventManager.TriggerBonusFTEnd();
        }
    }

    //-------------------------
    private void updateEnd()
    {
    }

    //-------------------------
    private void spawnBaton(bool firstBaton = false)
    {
        // foundOne turns true once a pooled baton has been reused, which ends the search. Only
        // when no pooled baton is free is a new one instantiated and added.
        bool foundOne = false;

        // The search stops at the first dead baton because foundOne is part of the loop condition.
        for (int i = 0; i < batons.Count && !foundOne; ++i)
        {
            Baton baton = batons[i].GetComponent("Baton") as Baton;
            if (!baton.isAlive)
            {
                foundOne = true;

                baton.activate();
                Vector3 temp = batons[i].position;
                // Every baton is placed 0.08 in front of the character along x.
                temp.x = ft.transform.position.x - batonToFTDistX;
                if (firstBaton)
                {
                    temp.y = firstBatonY;
                    temp.z = ftRightZ;
                }
                else
                {
                    // Later batons drop from y = 3 into a random hand: the "rightStart" ones are
                    // caught by the branch that handles "right", and the "leftStart" ones by the
                    // branch that handles "left".
                    temp.y = batonStartY;
                    if (UnityEngine.Random.Range(0, 2) == 0)
                    {
                        temp.z = ftRightZ;
                        baton.toHand = "rightStart";
                    }
                    else
                    {
                        temp.z = ftLeftZ;
                        baton.toHand = "leftStart";
                    }
                }
                batons[i].transform.position = temp;
            }
        }

        if (!foundOne)
        {
            // A new prefab instance is made only when the pool has no dead baton; it joins the
            // pool for later reuse.
            Transform batonTemp = (Transform)Instantiate(batonPrefab);
            Baton b = batonTemp.GetComponent("Baton") as Baton;
            Vector3 temp = batonTemp.position;

            temp.x = ft.transform.position.x - batonToFTDistX;
            if (firstBaton)
            {
                temp.y = firstBatonY;
                temp.z = ftRightZ;
            }
            else
            {
                temp.y = batonStartY;
                if (UnityEngine.Random.Range(0, 2) == 0)
                {
                    temp.z = ftRightZ;
                    b.toHand = "rightStart";
                }
                else
                {
                    temp.z = ftLeftZ;
                    b.toHand = "leftStart";
                }
            }
            batonTemp.position = temp;

            batons.Add(batonTemp);
        }
    }

    //-------------------------
}
