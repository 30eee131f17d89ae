/*
 * Controls an enemy through a set of flags checked every frame. The enemy idles or walks, follows
 * up to ten pathing targets, chases and attacks the player once in range, and dies after enough
 * pickups are collected. Update reads the player distance once. It then sets the animation flags,
 * and either shows the dead object or runs the chase, attack and pathing steps in that order;
 * pathing runs only while Agro is off. Touching the player while Attack_1 plays sets the static
 * controller_player.PlayerDead flag, which the player controller acts on.
 */
using System;
using UnityEngine;

[Serializable]
public class controller_npc : MonoBehaviour
{
    /// <summary>
    /// Recomputed every Update as "alive and not walking"; the Idle animation request on the next
    /// frame reads it.
    /// </summary>
    public bool Idle;
    public float IdleSpeed;
    public bool Walk;
    public float WalkSpeed;
    public float WalkAnimSpeed;
    public bool Dead;
    public GameObject DeadReplaceObject;
    public bool RunBoost;
    public float RunSpeed;
    public float RunAnimSpeed;
    public bool Agro;
    /// <summary>
    /// When set, the enemy chases from any distance and never drops the chase.
    /// </summary>
    public bool ZoneAgro;
    /// <summary>
    /// The chase starts when the player is strictly closer than this, and ends only once the player
    /// is farther than ChaseStopDistance. For example, values of 10 and 15 start a chase inside 10
    /// and keep it going out to 15.
    /// </summary>
    public float AgroDistance;
    /// <summary>
    /// Within this distance, inclusive, the enemy stops moving toward the player and plays
    /// Attack_1.
    /// </summary>
    public float AgroStopDistance;
    public float ChaseStopDistance;
    private float StartingWalkSpeed;
    private float StartingWalkAnimSpeed;
    /// <summary>
    /// When set, Start picks Idle or Walk at random, on top of any flag already set in the
    /// inspector.
    /// </summary>
    public bool UseRandomStartState;
    private int RandomStartState;
    public GameObject PlayerObject;
    public Transform PlayerTransform;
    public bool UsePathing;
    /// <summary>
    /// How many of PathingTarget1 to PathingTarget10 are used. With a value above 10 the enemy
    /// stops at target 10, because PathingReached never goes past 10, so the end-of-path checks
    /// never match.
    /// </summary>
    public int PathingPoints;
    /// <summary>
    /// The number of the last target reached, or 0 before the first. The enemy heads for target
    /// PathingReached + 1. The value is kept during a chase, so pathing resumes toward the next
    /// target from wherever the chase ended.
    /// </summary>
    public int PathingReached;
    public bool StopAtPathEnd;
    public bool LoopAtPathEnd;
    public Transform PathingTarget1;
    public Transform PathingTarget2;
    public Transform PathingTarget3;
    public Transform PathingTarget4;
    public Transform PathingTarget5;
    public Transform PathingTarget6;
    public Transform PathingTarget7;
    public Transform PathingTarget8;
    public Transform PathingTarget9;
    public Transform PathingTarget10;
    public Animator AnimState;
    /// <summary>
    /// Defaults to true. While set, the enemy dies once game_manager.PickupsCollected is 4 or more.
    /// </summary>
    public bool InstantDeathOnAllPickups;
    public controller_npc() {
        InstantDeathOnAllPickups = true;
    }
    public virtual void Start() {
        if (UseRandomStartState) {
            // Range with int arguments excludes the upper bound, so this gives 1 or 2. Without a
            // random start the value stays 0, and neither branch below applies.
            RandomStartState = UnityEngine.Random.Range(1, 3);
        }
        if (RandomStartState == 1) {
            Idle = true;
        }
        if (RandomStartState == 2) {
            Walk = true;
        }
        // If both flags are true, the Walk request comes last.
        if (Idle) {
            AnimState.Play("Idle");
        }
        if (Walk) {
            AnimState.Play("Walk");
        }
        StartingWalkSpeed = WalkSpeed;
        StartingWalkAnimSpeed = WalkAnimSpeed;
    }
    public virtual void Update() {
        // Measured once, before any movement, so every check below uses the distance from the
        // start of the frame, even after the chase step has moved the enemy.
        var playerDistance = Vector3.Distance(PlayerTransform.position, transform.position);
        if (!Dead) {
            if (Agro) {
                if (!(playerDistance <= AgroStopDistance)) {
                    // An attack already playing on layer 0 is allowed to finish instead of being
                    // cut off by the walk animation when the player steps back out of range.
                    if (!AnimState.GetCurrentAnimatorStateInfo(0).IsName("Attack_1")) {
                        Walk = true;
                        AnimState.Play("Walk");
                    }
                }
            }
        }
        if (!Dead) {
            if (Agro) {
                if (!(playerDistance > AgroStopDistance)) {
                    Walk = true;
                    AnimState.Play("Attack_1");
                }
            }
        }
        // Uses Idle as the previous frame left it. Because this comes after the walk and attack
        // requests, it is the latest animation request made here this frame.
        if (Idle) {
            AnimState.Play("Idle");
        }
        if (!Dead) {
            if (!Agro) {
                Idle = true;
            }
        }
        // This overrides the assignment above: Idle ends up true exactly when the enemy is alive
        // and Walk is false.
        if (!Dead && !Walk) {
            Idle = true;
        } else {
            Idle = false;
        }
        if (InstantDeathOnAllPickups) {
            if (game_manager.PickupsCollected > 3) {
                Dead = true;
            }
        }
        // A dead enemy neither chases, attacks nor paths.
        if (Dead) {
            // Activated on every frame while the enemy is dead; this class never clears Dead.
            DeadReplaceObject.SetActive(true);
            return;
        }
        // The comparison is strict: with AgroDistance 10, a player at 9.9 starts the chase and a
        // player at exactly 10 does not.
        if (!(playerDistance >= AgroDistance)) {
            Agro = true;
            Walk = true;
        }
        // Chasing and path following both move RunSpeed units per second. For example, RunSpeed 6
        // at 60 frames per second gives 0.1 units per frame.
        var runStep = (RunSpeed * Time.deltaTime);
        if (Agro) {
            if (!(playerDistance <= AgroStopDistance)) {
                // LookAt aims straight at the player's pivot, so any height difference tilts the
                // enemy. MoveTowards never moves past the player's position.
                transform.LookAt(PlayerTransform);
                transform.position = Vector3.MoveTowards(transform.position, PlayerTransform.position, runStep);
            }
        }
        // Runs after the chase step, so on the frame the player passes ChaseStopDistance the enemy
        // has already moved once before Agro is cleared.
        if (!(playerDistance <= ChaseStopDistance)) {
            if (!ZoneAgro) {
                Agro = false;
                Walk = false;
            }
        }
        if (ZoneAgro) {
            // Both ranges grow by this amount on every frame ZoneAgro is set, and Agro and Walk
            // are forced on, so the distance checks always find the player in range.
            AgroDistance += 9999999999;
            ChaseStopDistance += 9999999999;
            Agro = true;
            Walk = true;
        }
        // The state check stops Attack_1 from being requested again while it is already playing.
        if (!(playerDistance > AgroStopDistance)) {
            if (Agro) {
                if (!AnimState.GetCurrentAnimatorStateInfo(0).IsName("Attack_1")) {
                    AnimState.Play("Attack_1");
                }
            }
        }
        // Pathing is skipped on any frame that ends with Agro set, including the frame the chase
        // begins.
        if (!Agro) {
            if (!ZoneAgro) {
                if (UsePathing) {
                    Walk = true;
                    // Each stage moves toward target PathingReached + 1 only while more targets
                    // remain. At the last target no stage matches, and the enemy stands still.
                    if (PathingReached == 0) {
                        if (PathingPoints > PathingReached) {
                            transform.position = Vector3.MoveTowards(transform.position, PathingTarget1.transform.position, runStep);
                            var pathRotation1 = Quaternion.LookRotation(PathingTarget1.transform.position - transform.position, Vector3.up);
                            // Turning eases instead of snapping. At 60 frames per second, Slerp's
                            // t of 2 × deltaTime is about 0.033, so each frame covers roughly 3%
                            // of the remaining angle.
                            transform.rotation = Quaternion.Slerp(transform.rotation, pathRotation1, (Time.deltaTime * 2));
                        }
                    }
                    // Arrival needs an exact position match; MoveTowards lands on the target
                    // exactly once the step reaches it. Only the first PathingPoints targets are
                    // read, so the rest may stay unassigned.
                    if (PathingPoints >= 1 && transform.position == PathingTarget1.transform.position) {
                        PathingReached = 1;
                        print("Path Points Reached == " + PathingReached);
                    }
                    // The checks run in order, so the frame that reaches one target also takes its
                    // first step toward the next.
                    if (PathingReached == 1) {
                        if (PathingPoints > PathingReached) {
                            transform.position = Vector3.MoveTowards(transform.position, PathingTarget2.transform.position, runStep);
                            var pathRotation2 = Quaternion.LookRotation(PathingTarget2.transform.position - transform.position, Vector3.up);
                            transform.rotation = Quaternion.Slerp(transform.rotation, pathRotation2, (Time.deltaTime * 2));
                        }
                    }
                    if (PathingPoints >= 2 && transform.position == PathingTarget2.transform.position) {
                        PathingReached = 2;
                    }
                    if (PathingReached == 2) {
                        if (PathingPoints > PathingReached) {
                            transform.position = Vector3.MoveTowards(transform.position, PathingTarget3.transform.position, runStep);
                            var pathRotation3 = Quaternion.LookRotation(PathingTarget3.transform.position - transform.position, Vector3.up);
                            transform.rotation = Quaternion.Slerp(transform.rotation, pathRotation3, (Time.deltaTime * 2));
                        }
                    }
                    if (PathingPoints >= 3 && transform.position == PathingTarget3.transform.position) {
                        PathingReached = 3;
                    }
                    if (PathingReached == 3) {
                        if (PathingPoints > PathingReached) {
                            transform.position = Vector3.MoveTowards(transform.position, PathingTarget4.transform.position, runStep);
                            var pathRotation4 = Quaternion.LookRotation(PathingTarget4.transform.position - transform.position, Vector3.up);
                            transform.rotation = Quaternion.Slerp(transform.rotation, pathRotation4, (Time.deltaTime * 2));
                        }
                    }
                    if (PathingPoints >= 4 && transform.position == PathingTarget4.transform.position) {
                        PathingReached = 4;
                    }
                    if (PathingReached == 4) {
                        if (PathingPoints > PathingReached) {
                            transform.position = Vector3.MoveTowards(transform.position, PathingTarget5.transform.position, runStep);
                            var pathRotation5 = Quaternion.LookRotation(PathingTarget5.transform.position - transform.position, Vector3.up);
                            transform.rotation = Quaternion.Slerp(transform.rotation, pathRotation5, (Time.deltaTime * 2));
                        }
                    }
                    if (PathingPoints >= 5 && transform.position == PathingTarget5.transform.position) {
                        PathingReached = 5;
                    }
                    if (PathingReached == 5) {
                        if (PathingPoints > PathingReached) {
                            transform.position = Vector3.MoveTowards(transform.position, PathingTarget6.transform.position, runStep);
                            var pathRotation6 = Quaternion.LookRotation(PathingTarget6.transform.position - transform.position, Vector3.up);
                            transform.rotation = Quaternion.Slerp(transform.rotation, pathRotation6, (Time.deltaTime * 2));
                        }
                    }
                    if (PathingPoints >= 6 && transform.position == PathingTarget6.transform.position) {
                        PathingReached = 6;
                    }
                    if (PathingReached == 6) {
                        if (PathingPoints > PathingReached) {
                            transform.position = Vector3.MoveTowards(transform.position, PathingTarget7.transform.position, runStep);
                            var pathRotation7 = Quaternion.LookRotation(PathingTarget7.transform.position - transform.position, Vector3.up);
                            transform.rotation = Quaternion.Slerp(transform.rotation, pathRotation7, (Time.deltaTime * 2));
                        }
                    }
                    if (PathingPoints >= 7 && transform.position == PathingTarget7.transform.position) {
                        PathingReached = 7;
                    }
                    if (PathingReached == 7) {
                        if (PathingPoints > PathingReached) {
                            transform.position = Vector3.MoveTowards(transform.position, PathingTarget8.transform.position, runStep);
                            var pathRotation8 = Quaternion.LookRotation(PathingTarget8.transform.position - transform.position, Vector3.up);
                            transform.rotation = Quaternion.Slerp(transform.rotation, pathRotation8, (Time.deltaTime * 2));
                        }
                    }
                    if (PathingPoints >= 8 && transform.position == PathingTarget8.transform.position) {
                        PathingReached = 8;
                    }
                    if (PathingReached == 8) {
                        if (PathingPoints > PathingReached) {
                            transform.position = Vector3.MoveTowards(transform.position, PathingTarget9.transform.position, runStep);
                            var pathRotation9 = Quaternion.LookRotation(PathingTarget9.transform.position - transform.position, Vector3.up);
                            transform.rotation = Quaternion.Slerp(transform.rotation, pathRotation9, (Time.deltaTime * 2));
                        }
                    }
                    if (PathingPoints >= 9 && transform.position == PathingTarget9.transform.position) {
                        PathingReached = 9;
                    }
                    if (PathingReached == 9) {
                        if (PathingPoints > PathingReached) {
                            transform.position = Vector3.MoveTowards(transform.position, PathingTarget10.transform.position, runStep);
                            var pathRotation10 = Quaternion.LookRotation(PathingTarget10.transform.position - transform.position, Vector3.up);
                            transform.rotation = Quaternion.Slerp(transform.rotation, pathRotation10, (Time.deltaTime * 2));
                        }
                    }
                    if (PathingPoints >= 10 && transform.position == PathingTarget10.transform.position) {
                        PathingReached = 10;
                    }
                }
                // With both StopAtPathEnd and LoopAtPathEnd set, pathing is switched off before
                // the index resets, so the enemy stays at the last target. With PathingPoints 0,
                // this switches pathing off on the first frame.
                if (StopAtPathEnd) {
                    if (PathingReached == PathingPoints) {
                        UsePathing = false;
                    }
                }
                // Looping sends the enemy back to target 1 on the next frame, in a straight line
                // from the last target.
                if (LoopAtPathEnd) {
                    if (PathingReached == PathingPoints) {
                        PathingReached = 0;
                    }
                }
            }
        }
    }
    /// <summary>
    /// Only touching the player while alive and the attack animation plays kills them.
    /// </summary>
    public virtual void OnCollisionEnter(Collision PlayerCollision) {
        // Only the first contact counts: a player who is already touching when Attack_1 begins is
        // not killed until a new collision starts.
        if (PlayerCollision.gameObject.tag == "Player") {
            if (!Dead && AnimState.GetCurrentAnimatorStateInfo(0).IsName("Attack_1")) {
                if (!controller_player.PlayerDead) {
                    controller_player.PlayerDead = true;
                }
            }
        }
    }
    public virtual void Main() {}
}
