/*
 * Base for characters that aim, fire and walk, with Aim, Fire and Dead left to subclasses. Awake
 * stores the body, gun and head poses. Reset runs on every enable and restores those poses through
 * Ready and Recover, then puts out the catching fire. While an action is active, FixedUpdate
 * swings the gun up until it reaches 90 degrees. While walking, it plays footsteps.
 */
using UnityEngine;

using Rentelor;

public abstract class Hero : MonoBehaviour {
    /// <summary>
    /// Degrees added per physics step. From 0, 58 steps give 89.9, the 59th gives 91.45, and the
    /// next step clamps to 90.
    /// </summary>
    protected float aimSpd = 1.55f;

    public bool isWalking, isDead;
    public GameObject gun, head, firePoint;
    public FirePoint catchingFire;
    public TrailRenderer tr;

    protected Vector3 ori_pos, ori_gun_pos;
    protected Quaternion ori_rotation, ori_gun_rotation, ori_head_rotation;
    protected Animator animator;

    protected bool isAction, isFire;
    protected int frameNum;

    protected float shootAngle;

    public int shotNum;

    void Awake() {
        ori_pos = transform.position;
        ori_rotation = transform.rotation;
        ori_gun_pos = gun.transform.localPosition;
        ori_gun_rotation = gun.transform.localRotation;
        ori_head_rotation = head.transform.localRotation;
        animator = GetComponent<Animator> ();

        // One sorting order below the gun sprite keeps the trail drawn behind the gun.
        tr.sortingOrder = gun.GetComponent<SpriteRenderer> ().sortingOrder - 1;

        frameNum = 0;
    }

    void OnEnable() {
        Reset ();
    }

    void FixedUpdate() {
        if (Singleton<CannonHero>.Instance.isPaused)
            return;
        
        if (isAction) {
            animator.SetBool ("isAim", true);

            if (shootAngle < 90) {
                // Over the 20 steps before 30 degrees (0 to 29.45), the head turns 20 × 0.775 =
                // 15.5 degrees.
                if (shootAngle < 30)
                    head.transform.Rotate (Vector3.forward, aimSpd / 2);

                gun.transform.Rotate (Vector3.forward, aimSpd);
                shootAngle += aimSpd;
            } else {
                shootAngle = 90;
                // This is a world rotation, so it removes the overshoot from the last 1.55-degree
                // step.
                gun.transform.rotation = Quaternion.AngleAxis (90, Vector3.forward);
            }
        }

        if (isWalking && frameNum % 10 == 0)
            OGAudioMgr.Instance.playSFX (Singleton<CannonHero>.Instance.walkstepSFXAudio, "pitch", 1f, "volume", .5f);

        // The counter wraps from 59 to 0, so the walking check fires at 0, 10, …, 50: every tenth
        // unpaused step.
        frameNum = ++frameNum % 60;
    }

    public abstract void Aim();
    public abstract void Fire();
    public abstract void Dead();

    public void Stay() {
        isWalking = false;
        animator.SetBool ("isWalk", false);
    }

    public void CeaseFire() {
        if (catchingFire.gameObject.activeInHierarchy) {
            catchingFire.gameObject.SetActive (false);
        }
    }

    public void CatchingFire() {
        OGAudioMgr.Instance.playSFX (Singleton<CannonHero>.Instance.feverSFXAudio, "pitch", 1.5f, "volume", .4f);
        catchingFire.fireType = FirePoint.FireType.NORMAL;
        catchingFire.gameObject.SetActive (true);
    }

    public void CatchingBravoFire() {
        OGAudioMgr.Instance.playSFX (Singleton<CannonHero>.Instance.feverSFXAudio, "pitch", 1f, "volume", .8f);
        catchingFire.fireType = FirePoint.FireType.STRONG;
        catchingFire.gameObject.SetActive (true);

        catchingFire.BravoFire ();
    }

    public bool IsOnBravoFire() {
        return catchingFire.gameObject.activeInHierarchy && catchingFire.fireType == FirePoint.FireType.STRONG;
    }

    public void Walk() {
        animator.SetBool ("isWalk", true);
        isWalking = true;
        Recover ();
    }

    /// <summary>
    /// The gun is put back under this transform with physics and collider off, so it follows the
    /// hero again.
    /// </summary>
    public void Ready() {
        isFire = false;
        isAction = false;
        isWalking = false;
        isDead = false;
        shootAngle = 0;

        animator.SetBool ("isAim", false);
        animator.SetBool ("isWalk", false);
        animator.SetBool ("isDead", false);

        GetComponent<Rigidbody2D> ().velocity = Vector2.zero;
        GetComponent<Rigidbody2D> ().angularVelocity = 0;
        GetComponent<Rigidbody2D> ().isKinematic = true;

        gun.GetComponent<Rigidbody2D> ().isKinematic = true;
        gun.GetComponent<Collider2D> ().enabled = false;
        gun.transform.parent = transform;
    }

    /// <summary>
    /// Ready must run before Recover, because Recover writes local values that only make sense once
    /// the gun is reparented.
    /// </summary>
    public virtual void Reset() {
        Ready ();
        Recover ();
        CeaseFire ();

        transform.position = ori_pos;
        transform.rotation = ori_rotation;
    }

    public void Recover() {
        gun.transform.localPosition = ori_gun_pos;
        gun.transform.localRotation = ori_gun_rotation;
        head.transform.localRotation = ori_head_rotation;
    }
}
