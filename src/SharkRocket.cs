using UnityEngine;

/// <summary>
/// The marauder's rocket. It steers toward CannonHero's target enemy while that enemy lives, turning
/// at most turnSpd degrees a physics step, so only a rocket aimed near the enemy reaches it.
/// </summary>
public class SharkRocket : CountedShot {

	public float turnSpd = 1f;

	protected override void FixedUpdate () {

		Enemy target = Singleton<CannonHero>.Instance.targetEnemy;
		if (target != null && !target.isKilled && !Singleton<CannonHero>.Instance.isPaused)
		{
			Rigidbody2D rb = GetComponent<Rigidbody2D>();
			Vector2 to = target.transform.position - transform.position;
			float turn = Mathf.Min(Vector2.Angle(rb.velocity, to), turnSpd);
			// The sign of the cross product tells which way the target lies.
			if (rb.velocity.x * to.y - rb.velocity.y * to.x < 0)
				turn = -turn;
			rb.velocity = Quaternion.AngleAxis(turn, Vector3.forward) * rb.velocity;
		}

		base.FixedUpdate();
	}
}
