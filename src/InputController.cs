/*
 * Demo panel for a Mecanim character. OnGUI draws a fixed left column of pose buttons and, beside
 * it, a second scroll list chosen by whichever mode flag is set. Every action first clears all
 * mode flags and listed animator bools through Falses, raises its own flag, then sets its own bool
 * or trigger, so chained helpers stack parameters. Pose buttons also toggle entries of weapons by
 * fixed index. Update hides the one-hand props outside that mode and lowers all listed action
 * bools while the Curve parameter exceeds 0.1.
 */
using UnityEngine;

public class InputController : MonoBehaviour
{
    /// <summary>
    /// Target of every SetBool, SetTrigger and GetFloat call here; it must be assigned before OnGUI
    /// or Update first runs.
    /// </summary>
    public Animator animator;
    /// <summary>
    /// Props shown by fixed index, going by the buttons that enable them: 0 AK47, 1 axe, 2 bat, 3
    /// shotgun, 4 sniper. Update reads indices 1 and 2 every frame, and the sniper button uses
    /// index 4, so five entries are needed.
    /// </summary>
    public GameObject[] weapons;
    /// <summary>
    /// One scroll offset is shared by every right-hand list, so a list opened after another starts
    /// at the old offset.
    /// </summary>
    public Vector2 scrollPosition = Vector2.zero;
    /// <summary>
    /// Scroll offset of the left pose column.
    /// </summary>
    public Vector2 scrollPos2 = Vector2.zero;
    /// <summary>
    /// Mode flags that OnGUI reads to pick the right-hand list. Falses lowers all seven, and the
    /// action run next raises its own. Swim raises swim and lowers idleStandbool, which leaves
    /// every flag OnGUI tests false, so no right-hand list appears while swimming.
    /// </summary>
    public bool idleStandbool = true;
    public bool idleReadybool = false;
    public bool weaponStandbool = false;
    public bool weaponRun = false;
    public bool oneHandSwordIdle = false;
    public bool swim = false;
    public bool shotgunStandbool = false;

    public float LHandWeight = 0;

    /// <summary>
    /// Read-only access to shotgunStandbool.
    /// </summary>
    public bool ShotgunStandbool
    {
        get
        {
            return shotgunStandbool;
        }
    }

    /// <summary>
    /// Deactivates every weapon prop. Pose buttons call it before enabling their own prop, so only
    /// one is shown at a time. Unity also calls a method named Reset when the component is added or
    /// reset in the editor.
    /// </summary>
    public void Reset()
    {
        foreach (var weapon in weapons)
        {
            weapon.SetActive(false);
        }
    }

    void OnGUI()
    {
        // Left column: a 120 by 200 viewport over 200 units of content, holding eight 20-unit
        // buttons spaced 25 apart, from 0 to 175.
        scrollPos2 = GUI.BeginScrollView(new Rect(10, 10, 120, 200), scrollPos2, new Rect(0, 0, 100, 200));
        {
            if (GUI.Button(new Rect(0, 0, 100, 20), "Idle Stand"))
            {
                // Here the pose is set before Reset, elsewhere after it. Reset only touches weapon
                // objects and the pose only touches flags and animator bools, so the order has no
                // effect.
                IdleStand();
                Reset();
            }
            if (GUI.Button(new Rect(0, 0 + 25, 100, 20), "Idle Ready"))
            {
                Reset();
                IdleReady();
            }
            if (GUI.Button(new Rect(0, 0 + 50, 100, 20), "AK47 Stand"))
            {
                Reset();
                WeaponStand();
                // AK47 and Sniper both use WeaponStand and differ only in which prop is shown.
                weapons[0].SetActive(true);
            }
            if (GUI.Button(new Rect(0, 0 + 75, 100, 20), "Sniper Stand"))
            {
                Reset();
                WeaponStand();
                weapons[4].SetActive(true);
            }
            if (GUI.Button(new Rect(0, 0 + 100, 100, 20), "Shotgun Stand"))
            {
                Reset();
                // ShotgunStand sets the same WeaponStand animator bool as WeaponStand but raises
                // shotgunStandbool, so the shotgun list appears instead of the weapon list.
                ShotgunStand();
                weapons[3].SetActive(true);
            }
            if (GUI.Button(new Rect(0, 0 + 125, 100, 20), "1 Hand Axe"))
            {
                Reset();
                // Axe and bat share OneHandSwordIdle; Update hides indices 1 and 2 on any frame
                // where oneHandSwordIdle is false.
                OneHandSwordIdle();
                weapons[1].SetActive(true);
            }
            if (GUI.Button(new Rect(0, 0 + 150, 100, 20), "1 Hand Bat"))
            {
                Reset();
                OneHandSwordIdle();
                weapons[2].SetActive(true);
            }

            if (GUI.Button(new Rect(0, 0 + 175, 100, 20), "Swimming"))
            {
                // No prop is enabled for swimming.
                Reset();
                SwimDogPaddle();
            }
        }
        GUI.EndScrollView();

        // Only the first set flag in this chain draws a list. Each action starts from Falses and
        // raises at most one of the five flags tested here.
        if (idleStandbool)
        {
            scrollPosition = GUI.BeginScrollView(new Rect(150, 10, 150, 75), scrollPosition, new Rect(0, 0, 120, 75));
            {
                // Idle Walk and Crawl Idle go through IdleStand, and Crawl Locomotion goes through
                // CrawlIdle, so idleStandbool stays set and this list stays open.
                if (GUI.Button(new Rect(0, 0, 100, 20), "Idle Walk"))
                {
                    IdleWalk();
                }
                if (GUI.Button(new Rect(0, 0 + 25, 120, 20), "Crawl Idle"))
                {
                    CrawlIdle();
                }
                if (GUI.Button(new Rect(0, 0 + 50, 120, 20), "Crawl Locomotion"))
                {
                    CrawlLocomotion();
                }
            }
            GUI.EndScrollView();
        }
        else if (idleReadybool)
        {
            scrollPosition = GUI.BeginScrollView(new Rect(150, 10, 180, 50), scrollPosition, new Rect(0, 0, 150, 50));
            {
                // Both actions chain through IdleReady, which keeps idleReadybool set.
                if (GUI.Button(new Rect(0, 0, 150, 20), "Idle Run"))
                {
                    IdleRun();
                }
                if (GUI.Button(new Rect(0, 0 + 25, 150, 20), "Run Jump"))
                {
                    RunJump();
                }
            }
            GUI.EndScrollView();
        }
        else if (weaponStandbool)
        {
            scrollPosition = GUI.BeginScrollView(new Rect(150, 10, 180, 175), scrollPosition, new Rect(0, 0, 150, 175));
            {
                // Every action here starts with WeaponReady. Its Falses call lowers the
                // WeaponStand bool set from the left column, so WeaponStand is replaced rather
                // than kept.
                if (GUI.Button(new Rect(0, 0, 150, 20), "Weapon Ready"))
                {
                    WeaponReady();
                }
                if (GUI.Button(new Rect(0, 0 + 25, 150, 20), "Weapon Ready Fire"))
                {
                    WeaponReadyFire();
                }
                if (GUI.Button(new Rect(0, 0 + 50, 150, 20), "Weapon Reload"))
                {
                    WeaponReload();
                }
                if (GUI.Button(new Rect(0, 0 + 75, 150, 20), "Weapon Run"))
                {
                    WeaponRun();
                }
                if (GUI.Button(new Rect(0, 0 + 100, 150, 20), "Weapon Strafe Run Left"))
                {
                    WeaponStrafeRunLeft();
                }
                if (GUI.Button(new Rect(0, 0 + 125, 150, 20), "Weapon Strafe Run Right"))
                {
                    WeaponStrafeRunRight();
                }
                if (GUI.Button(new Rect(0, 0 + 150, 150, 20), "Weapon Run Backward"))
                {
                    WeaponRunBackward();
                }

            }
            GUI.EndScrollView();
        }
        else if (oneHandSwordIdle)
        {
            // The 475-unit content fits 19 buttons at 25-unit spacing, the last starting at 450
            // and ending at 470.
            scrollPosition = GUI.BeginScrollView(new Rect(150, 10, 220, 475), scrollPosition, new Rect(0, 0, 200, 475));
            {
                if (GUI.Button(new Rect(0, 0, 200, 20), "1 Hand Sword Ready"))
                {
                    OneHandSwordReady();
                }
                if (GUI.Button(new Rect(0, 0 + 25, 200, 20), "1 Hand Sword Swing"))
                {
                    OneHandSwordSwing();
                }
                if (GUI.Button(new Rect(0, 0 + 50, 200, 20), "1 Hand Sword Back Swing"))
                {
                    OneHandSwordBackSwing();
                }
                if (GUI.Button(new Rect(0, 0 + 75, 200, 20), "1 Hand Sword Jab"))
                {
                    OneHandSwordJab();
                }
                if (GUI.Button(new Rect(0, 0 + 100, 200, 20), "1 Hand Sword Block"))
                {
                    OneHandSwordBlock();
                }
                if (GUI.Button(new Rect(0, 0 + 125, 200, 20), "1 Hand Sword Shield Bash"))
                {
                    OneHandSwordShieldBash();
                }
                if (GUI.Button(new Rect(0, 0 + 150, 200, 20), "1 Hand Sword Charge Up"))
                {
                    OneHandSwordChargeUp();
                }
                if (GUI.Button(new Rect(0, 0 + 175, 200, 20), "1 H Sword Charge Heavy Bash"))
                {
                    OneHandSwordChargeHeavyBash();
                }
                if (GUI.Button(new Rect(0, 0 + 200, 200, 20), "1 Hand Sword Charge Swipe"))
                {
                    OneHandSwordChargeSwipe();
                }
                if (GUI.Button(new Rect(0, 0 + 225, 200, 20), "1 Hand Sword Run"))
                {
                    OneHandSwordRun();
                }
                if (GUI.Button(new Rect(0, 0 + 250, 200, 20), "1 Hand Sword Strafe Left"))
                {
                    OneHandSwordStrafeLeft();
                }
                if (GUI.Button(new Rect(0, 0 + 275, 200, 20), "1 Hand Sword Strafe Right"))
                {
                    OneHandSwordStrafeRight();
                }
                if (GUI.Button(new Rect(0, 0 + 300, 200, 20), "1 Hand Sword Roll Attack"))
                {
                    OneHandSwordRollAttack();
                }
                if (GUI.Button(new Rect(0, 0 + 325, 200, 20), "1 Hand Heavy Swing"))
                {
                    OneHandHeavySwing();
                }
                if (GUI.Button(new Rect(0, 0 + 350, 200, 20), "1 Hand Heavy Swing 2"))
                {
                    OneHandHeavySwing2();
                }
                if (GUI.Button(new Rect(0, 0 + 375, 200, 20), "1 Hand Heavy Overhead"))
                {
                    OneHandHeavyOverhead();
                }
                if (GUI.Button(new Rect(0, 0 + 400, 200, 20), "1 Hand Small Weapon Combo"))
                {
                    OneHandSmallWeaponCombo();
                }
                if (GUI.Button(new Rect(0, 0 + 425, 200, 20), "1 Hand Sword Jab Combo"))
                {
                    OneHandSwordJabCombo();
                }
                if (GUI.Button(new Rect(0, 0 + 450, 200, 20), "1 Hand Sword Jab Foot Push"))
                {
                    OneHandSwordJabFootPush();
                }


            }
            GUI.EndScrollView();
        }
        else if (shotgunStandbool)
        {
            scrollPosition = GUI.BeginScrollView(new Rect(150, 10, 220, 225), scrollPosition, new Rect(0, 0, 200, 225));
            {
                // Each action here goes through ShotgunReady or ShotgunInstant, which keep
                // shotgunStandbool set so this list stays open.
                if (GUI.Button(new Rect(0, 0, 150, 20), "Shotgun Fire"))
                {
                    ShotgunFire();
                }
                if (GUI.Button(new Rect(0, 0 + 25, 150, 20), "Shotgun Ready Fire"))
                {
                    ShotgunReadyFire();
                }
                if (GUI.Button(new Rect(0, 0 + 50, 175, 20), "Shotgun Reload Chamber"))
                {
                    ShotgunReloadChamber();
                }
                if (GUI.Button(new Rect(0, 0 + 75, 175, 20), "Shotgun Reload Magazine"))
                {
                    ShotgunReloadMagazine();
                }
                if (GUI.Button(new Rect(0, 0 + 100, 150, 20), "Shotgun Ready"))
                {
                    ShotgunReady();
                }
                if (GUI.Button(new Rect(0, 0 + 125, 150, 20), "Weapon Run"))
                {
                    // Labelled Weapon Run, but calls ShotgunRun, which sets the same WeaponRun
                    // bool as the weapon list while keeping the shotgun mode.
                    ShotgunRun();
                }
                if (GUI.Button(new Rect(0, 0 + 150, 150, 20), "Weapon Strafe Run Left"))
                {
                    ShotgunStrafeRunLeft();
                }
                if (GUI.Button(new Rect(0, 0 + 175, 150, 20), "Weapon Strafe Run Right"))
                {
                    ShotgunStrafeRunRight();
                }
                if (GUI.Button(new Rect(0, 0 + 200, 150, 20), "Weapon Run Backward"))
                {
                    ShotgunRunBackward();
                }
            }
            GUI.EndScrollView();
        }
    }



    //Idle_Locomotions
    void IdleWalk()
    {
        // IdleStand runs Falses, which lowers IdleWalk, so the bool is set after it; this leaves
        // IdleStand and IdleWalk both true.
        IdleStand();
        animator.SetBool("IdleWalk", true);
    }

    void IdleStand()
    {
        Falses();
        idleStandbool = true;
        animator.SetBool("IdleStand", true);
    }

    void IdleReady()
    {
        Falses();
        idleReadybool = true;
        animator.SetBool("IdleReady", true);
    }
    void IdleStandingJump()
    {
        IdleStand();
        animator.SetBool("IdleStandingJump", true);
    }

    void RunJump()
    {
        // Chains IdleRun and then IdleReady, so the animator ends with IdleReady, IdleRun and
        // RunJump true and every other bool in Falses' list false.
        IdleRun();
        animator.SetBool("RunJump", true);
    }

    void IdleRun()
    {
        IdleReady();
        animator.SetBool("IdleRun", true);

    }

    void CrawlLocomotion()
    {
        // Leaves IdleStand, CrawlIdle and CrawlLocomotion true.
        CrawlIdle();
        animator.SetBool("CrawlLocomotion", true);
    }


    void CrawlIdle()
    {
        IdleStand();
        animator.SetBool("CrawlIdle", true);
    }

    void OneHandSwordRollAttack()
    {
        // Every one-hand action starts from OneHandSwordReady, which runs OneHandSwordIdle and so
        // Falses. A new action therefore replaces the previous one instead of adding to it.
        OneHandSwordReady();
        animator.SetBool("1HandSwordRollAttack", true);
    }

    void OneHandSwordChargeSwipe()
    {
        // Goes through OneHandSwordChargeUp, so ChargeUp stays true alongside ChargeSwipe;
        // ChargeHeavyBash does the same.
        OneHandSwordChargeUp();
        animator.SetBool("1HandSwordChargeSwipe", true);
    }

    void OneHandSwordChargeHeavyBash()
    {
        OneHandSwordChargeUp();
        animator.SetBool("1HandSwordChargeHeavyBash", true);
    }

    void OneHandSwordChargeUp()
    {
        OneHandSwordReady();
        animator.SetBool("1HandSwordChargeUp", true);
    }

    void OneHandSwordShieldBash()
    {
        OneHandSwordReady();
        animator.SetBool("1HandSwordShieldBash", true);
    }

    void OneHandSwordStrafeLeft()
    {
        OneHandSwordReady();
        // Parameters are looked up by exact name. These strafe bools use the 1HSword prefix, while
        // other one-hand bools use 1HandSword or OneHandSword.
        animator.SetBool("1HSwordStrafeRunLeft", true);
    }

    void OneHandSwordStrafeRight()
    {
        OneHandSwordReady();
        animator.SetBool("1HSwordStrafeRunRight", true);
    }
    void OneHandHeavySwing()
    {
        OneHandSwordReady();
        // SetTrigger is used here instead of SetBool. Neither Falses nor Update lists these
        // triggers, and Mecanim resets a trigger itself when a transition consumes it.
        animator.SetTrigger("1HandHeavySwing");
    }

    void OneHandHeavySwing2()
    {
        OneHandSwordReady();
        animator.SetTrigger("1HandHeavySwing2");
    }

    void OneHandHeavyOverhead()
    {
        OneHandSwordReady();
        animator.SetTrigger("1HandHeavyOverhead");
    }

    void OneHandSmallWeaponCombo()
    {
        OneHandSwordReady();
        animator.SetTrigger("1HandSmallWeaponCombo");
    }

    void OneHandSwordJabCombo()
    {
        OneHandSwordReady();
        animator.SetTrigger("1HandSwordJabCombo");
    }

    void OneHandSwordJabFootPush()
    {
        OneHandSwordReady();
        animator.SetTrigger("1HandSwordJabFootPush");
    }


    void OneHandSwordRun()
    {
        OneHandSwordReady();
        animator.SetBool("OneHandSwordRun", true);
    }

    void OneHandSwordBlock()
    {
        OneHandSwordReady();
        animator.SetBool("OneHandSwordBlock", true);
    }

    void OneHandSwordJab()
    {
        OneHandSwordReady();
        animator.SetBool("OneHandSwordJab", true);
    }

    void OneHandSwordBackSwing()
    {
        OneHandSwordReady();
        animator.SetBool("OneHandSwordBackSwing", true);
    }


    void OneHandSwordSwing()
    {
        OneHandSwordReady();
        animator.SetBool("OneHandSwordSwing", true);
    }


    void OneHandSwordReady()
    {
        // Leaves OneHandSwordIdle and OneHandSwordReady both true, with oneHandSwordIdle set.
        OneHandSwordIdle();
        animator.SetBool("OneHandSwordReady", true);
    }

    void OneHandSwordIdle()
    {
        Falses();

        // The flag is raised after Falses has lowered it. While it stays set, Update leaves the
        // axe and bat props active.
        oneHandSwordIdle = true;
        animator.SetBool("OneHandSwordIdle", true);
    }


    void SwimDogPaddle()
    {
        // Leaves IdleStand, Swim and SwimDogPaddle true in the animator.
        Swim();
        animator.SetBool("SwimDogPaddle", true);
    }

    void Swim()
    {
        IdleStand();
        swim = true;
        // IdleStand is called for its Falses reset and its IdleStand bool. idleStandbool is then
        // lowered so that no right-hand list shows.
        idleStandbool = false;
        animator.SetBool("Swim", true);
    }

    //Weapon
    void WeaponReadyFire()
    {
        WeaponReady();
        animator.SetBool("WeaponReadyFire", true);
    }

    void WeaponRunBackward()
    {
        WeaponReady();
        animator.SetBool("WeaponRunBackward", true);
    }

    void WeaponStrafeRunLeft()
    {
        WeaponReady();
        animator.SetBool("WeaponStrafeRunLeft", true);
    }

    void WeaponStrafeRunRight()
    {
        WeaponReady();
        animator.SetBool("WeaponStrafeRunRight", true);
    }

    void WeaponRun()
    {
        //Weapon Ready Locomotion
        WeaponReady();
        // Set after WeaponReady, because the Falses call inside WeaponReady lowers weaponRun.
        weaponRun = true;
        animator.SetBool("WeaponRun", true);
    }

    void WeaponReload()
    {
        WeaponReady();
        animator.SetBool("WeaponReload", true);
    }

    void WeaponFire()
    {
        // Chains WeaponReady and then WeaponInstant, leaving WeaponReady, WeaponInstant and
        // WeaponFire true.
        WeaponInstant();
        animator.SetBool("WeaponFire", true);
    }

    void WeaponInstant()
    {
        WeaponReady();
        animator.SetBool("WeaponInstant", true);
    }

    void NadeThrow()
    {
        WeaponInstant();
        animator.SetBool("NadeThrow", true);
    }



    void WeaponReady()
    {
        // WeaponReady and WeaponStand both raise weaponStandbool but set different bools. Since
        // each starts with Falses, an action never leaves both true.
        Falses();
        weaponStandbool = true;
        animator.SetBool("WeaponReady", true);
    }
    void WeaponStand()
    {
        Falses();
        weaponStandbool = true;
        animator.SetBool("WeaponStand", true);
    }
    //Shotgun
    void ShotgunStand()
    {
        Falses();
        shotgunStandbool = true;
        animator.SetBool("WeaponStand", true);
    }

    void ShotgunReady()
    {
        // Mirrors WeaponReady, setting the same WeaponReady bool, but raises shotgunStandbool
        // instead of weaponStandbool.
        Falses();
        shotgunStandbool = true;
        animator.SetBool("WeaponReady", true);
    }

    void ShotgunReadyFire()
    {
        ShotgunReady();
        animator.SetBool("ShotgunReadyFire", true);
    }
    void ShotgunInstant()
    {
        ShotgunReady();
        // Shares the WeaponInstant bool with the rifle actions.
        animator.SetBool("WeaponInstant", true);
    }

    void ShotgunRunBackward()
    {
        ShotgunReady();
        animator.SetBool("WeaponRunBackward", true);
    }

    void ShotgunStrafeRunLeft()
    {
        ShotgunReady();
        animator.SetBool("WeaponStrafeRunLeft", true);
    }

    void ShotgunStrafeRunRight()
    {
        ShotgunReady();
        animator.SetBool("WeaponStrafeRunRight", true);
    }

    void ShotgunRun()
    {
        //Weapon Ready Locomotion
        ShotgunReady();
        weaponRun = true;
        animator.SetBool("WeaponRun", true);
    }

    void ShotgunFire()
    {
        ShotgunInstant();
        animator.SetBool("ShotgunFire", true);
    }

    void ShotgunReloadChamber()
    {
        ShotgunInstant();
        animator.SetBool("ShotgunReloadChamber", true);
        // Chamber reload also sets ShotgunReloadMagazine, so both reload bools end true; the
        // magazine button sets only the latter.
        animator.SetBool("ShotgunReloadMagazine", true);
    }

    void ShotgunReloadMagazine()
    {
        ShotgunInstant();
        animator.SetBool("ShotgunReloadMagazine", true);
    }





    /// <summary>
    /// Lowers all seven mode flags and a fixed list of animator bools. Actions call it first so
    /// that only their own flag and bools remain. Triggers, and bools outside this list, keep their
    /// values.
    /// </summary>
    void Falses()
    {
        //bools = false
        weaponStandbool = false;
        idleStandbool = false;
        idleReadybool = false;
        weaponRun = false;
        oneHandSwordIdle = false;
        swim = false;
        shotgunStandbool = false;
        animator.SetBool("Swim", false);
        animator.SetBool("ShotgunReloadChamber", false);
        animator.SetBool("ShotgunFire", false);
        animator.SetBool("WeaponReload", false);
        animator.SetBool("1HandSwordRollAttack", false);
        animator.SetBool("OneHandSwordJab", false);
        animator.SetBool("SwimDogPaddle", false);
        animator.SetBool("CrawlLocomotion", false);
        animator.SetBool("CrawlIdle", false);
        animator.SetBool("1HandSwordChargeUp", false);
        animator.SetBool("WeaponRunBackward", false);
        animator.SetBool("1HSwordStrafeRunRight", false);
        animator.SetBool("1HSwordStrafeRunLeft", false);
        animator.SetBool("WeaponStrafeRunRight", false);
        animator.SetBool("WeaponStrafeRunLeft", false);
        animator.SetBool("ShotgunReloadMagazine", false);
        animator.SetBool("IdleWalk", false);
        animator.SetBool("WeaponRun", false);
        animator.SetBool("WeaponStand", false);
        animator.SetBool("IdleReady", false);
        animator.SetBool("IdleStand", false);
        animator.SetBool("WeaponReady", false);
        animator.SetBool("WeaponInstant", false);
        animator.SetBool("OneHandSwordIdle", false);
        animator.SetBool("OneHandSwordReady", false);
        animator.SetBool("OneHandSwordRun", false);
        animator.SetBool("IdleRun", false);
        animator.SetBool("OneHandSwordSwing", false);
        animator.SetBool("RunJump", false);
        animator.SetBool("WeaponReadyFire", false);
        animator.SetBool("OneHandSwordBackSwing", false);
        animator.SetBool("OneHandSwordBlock", false);
        animator.SetBool("1HandSwordShieldBash", false);
        animator.SetBool("1HandSwordChargeHeavyBash", false);
        animator.SetBool("1HandSwordChargeSwipe", false);
        animator.SetBool("ShotgunReadyFire", false);
    }

    void Update()
    {
        // Any action that leaves oneHandSwordIdle false hides the axe and bat on the next frame,
        // even if Reset was not called.
        if (!oneHandSwordIdle)
        {
            weapons[1].SetActive(false);
            weapons[2].SetActive(false);
        }

        // While the animator float Curve exceeds 0.1, the same bools Falses lists are lowered on
        // every such frame. The mode flags are kept, so OnGUI keeps the current list open. For
        // example, after Weapon Reload sets WeaponReady and WeaponReload, a frame with Curve at
        // 0.2 lowers both.
        if (animator.GetFloat("Curve") > 0.1f)
        {
            if (animator.GetBool("BowFire"))
            {

            }
            animator.SetBool("Swim", false);
            animator.SetBool("ShotgunReloadChamber", false);
            animator.SetBool("ShotgunFire", false);
            animator.SetBool("WeaponReload", false);
            animator.SetBool("1HandSwordRollAttack", false);
            animator.SetBool("OneHandSwordJab", false);
            animator.SetBool("SwimDogPaddle", false);
            animator.SetBool("CrawlLocomotion", false);
            animator.SetBool("CrawlIdle", false);
            animator.SetBool("1HandSwordChargeUp", false);
            animator.SetBool("WeaponRunBackward", false);
            animator.SetBool("1HSwordStrafeRunRight", false);
            animator.SetBool("1HSwordStrafeRunLeft", false);
            animator.SetBool("WeaponStrafeRunRight", false);
            animator.SetBool("WeaponStrafeRunLeft", false);
            animator.SetBool("ShotgunReloadMagazine", false);
            animator.SetBool("IdleWalk", false);
            animator.SetBool("WeaponRun", false);
            animator.SetBool("WeaponStand", false);
            animator.SetBool("IdleReady", false);
            animator.SetBool("IdleStand", false);
            animator.SetBool("WeaponReady", false);
            animator.SetBool("WeaponInstant", false);
            animator.SetBool("OneHandSwordIdle", false);
            animator.SetBool("OneHandSwordReady", false);
            animator.SetBool("OneHandSwordRun", false);
            animator.SetBool("IdleRun", false);
            animator.SetBool("OneHandSwordSwing", false);
            animator.SetBool("RunJump", false);
            animator.SetBool("WeaponReadyFire", false);
            animator.SetBool("OneHandSwordBackSwing", false);
            animator.SetBool("OneHandSwordBlock", false);
            animator.SetBool("1HandSwordShieldBash", false);
            animator.SetBool("1HandSwordChargeHeavyBash", false);
            animator.SetBool("1HandSwordChargeSwipe", false);
            animator.SetBool("ShotgunReadyFire", false);

        }
    }


}
