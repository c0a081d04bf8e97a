/*
 * Fires a single laser beam from the gun in two steps. Aim arms the shot by setting isAction, and
 * Fire proceeds only when armed and not yet fired. Fire then sets isFire and clears isAction, so
 * repeated calls do nothing until isFire is cleared elsewhere. IsOnBravoFire switches Fire to
 * louder sounds and a beam four times as wide. Dead turns the hero into a physics-driven wreck
 * with the gun knocked loose.
 */
using UnityEngine;

public class HeroRanger : Hero
{
    /// <summary>
    /// Y scale given to the spawned beam; the boosted shot uses four times this, 2.8.
    /// </summary>
    private float beamWidth = 0.7f;

    public override void Aim()
    {
        // Aiming is refused once a shot is out, so the hero cannot re-arm mid-shot.
        if (isFire) return;

        tr.time = 5f;
        isAction = true;

        Singleton<Rentelor.OGAudioMgr>.Instance.playSFX(Singleton<CannonHero>.Instance.weaponCockSFXAudio, "pitch", 0.9f, "volume", 0.6f);

    }

    public override void Fire()
    {
        if (!isAction || isFire) return;

        animator.SetBool("isAim", false);

        tr.time = 0f;

        if (IsOnBravoFire())
        {
            Singleton<Rentelor.OGAudioMgr>.Instance.playSFX(Singleton<CannonHero>.Instance.laserSFXAudio, "pitch", Random.Range(1f, 1.25f), "volume", 1f);
            Singleton<Rentelor.OGAudioMgr>.Instance.playSFX(Singleton<CannonHero>.Instance.laserCannonSFXAudio, "pitch", Random.Range(0.8f, 1.5f), "volume", 3f);
        }
        else
        {
            Singleton<Rentelor.OGAudioMgr>.Instance.playSFX(Singleton<CannonHero>.Instance.laserSFXAudio, "pitch", Random.Range(1f, 1.5f), "volume", 0.5f);
            Singleton<Rentelor.OGAudioMgr>.Instance.playSFX(Singleton<CannonHero>.Instance.laserCannonSFXAudio, "pitch", Random.Range(0.8f, 1.5f), "volume", 2f);
        }
            

        GameObject _laser = Instantiate(Singleton<CannonHero>.Instance.laserObj);
        _laser.transform.position = firePoint.transform.position;
        _laser.transform.rotation = gun.transform.rotation;
        if (IsOnBravoFire())
            _laser.transform.localScale = new Vector3(_laser.transform.localScale.x, beamWidth * 4f, _laser.transform.localScale.y);
        else
            _laser.transform.localScale = new Vector3(_laser.transform.localScale.x, beamWidth, _laser.transform.localScale.y);

        isFire = true;
        isAction = false;

        // Recoil: the gun jumps back 0.1 and the tween returns it to its original x over 0.2 s,
        // because the target is read after the subtraction; e.g. x goes from 1.0 to 0.9 and back
        // to 1.0.
        gun.transform.localPosition -= new Vector3(0.1f, 0f, 0f);
        LeanTween.moveLocalX(gun, gun.transform.localPosition.x + 0.1f, 0.2f);
    }

    public override void Dead()
    {
        isDead = true;
        animator.SetBool("isDead", true);

        Stay();

        Singleton<Rentelor.OGAudioMgr>.Instance.playSFX(Singleton<CannonHero>.Instance.explodeSFXAudio, "pitch", 0.8f, "volume", 3f);
        Singleton<Rentelor.OGAudioMgr>.Instance.playSFX(Singleton<CannonHero>.Instance.heroDeadSFXAudio, "pitch", 0.6f, "volume", 0.3f);

        gun.GetComponent<CompPart>().Explode(false, false, 1f);
        gun.GetComponent<Collider2D>().enabled = true;
        // Unparenting lets the exploded gun move on its own instead of following the dying body.
        gun.transform.parent = null;

        for (int i = 0; i < 10; i++)
        {
            GameObject _explode = Instantiate(Singleton<CannonHero>.Instance.explodeObj);
            _explode.transform.position = transform.position;
        }

        for (int i = 0; i < 10; i++)
        {
            GameObject _ash = Instantiate(Singleton<CannonHero>.Instance.ashObj);
            _ash.transform.position = transform.position + new Vector3(Random.Range(-0.5f, 0.5f), Random.Range(-0.2f, 0.2f), 0f);
        }

        GetComponent<Rigidbody2D>().isKinematic = false;
        // Integer Random.Range excludes the maximum, so the knock-back x lies in -300 to 149 and y
        // in 300 to 499: mostly upward and on average leftward.
        GetComponent<Rigidbody2D>().AddForce(new Vector2(Random.Range(-300, 150), Random.Range(300, 500)));
        GetComponent<Rigidbody2D>().AddTorque(Random.Range(-40, 40));
    }
}
