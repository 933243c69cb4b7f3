/*
 * Holds one vehicle's scene references and controls its seated driver and, for tanks, a timed
 * missile launcher. Start and ResetAICar set driving to true and sync the driver's Animator, and
 * while driving, Update pins the driver to sitPoint every frame. getOff_Die and getOff_Aim clear
 * driving, play driver audio and schedule the driver's destruction. With the "Police" flag set,
 * Update then slides the driver toward handleTrigger and swings the door open. Shoot toggles
 * firing, and Update launches a missile every fireRate seconds while firing is enabled.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CarComponents : MonoBehaviour
{
    public Transform handleTrigger;
    public Transform door;
    public Transform sitPoint;
    public Transform driver;
    public AudioClip[] deathSoundClips;
    public AudioClip[] dialogue;
    public CameraViewSetting cameraViewSetting;
    public Transform aimPointPolice;
    Animator Anim;

    [HideInInspector]
    public bool driving = true;
    public bool DestroyedAfterUSe;
    public bool isWeaponaryVehicle;

    [System.Serializable]
    public class CameraViewSetting
    {
        public List<Transform> cameraViews;
        public float distance = 5f;
        public float height = 1f;
        public float Angle = 20f;
    }

    public vehicleType myVehicle;

    public enum vehicleType
    {
        Tank,
        FireBrigade
    }

    public GameObject Missile;
    public Transform MissileFirePoint;
    float counterFire;
    public float fireRate = 1.5f;
    bool canShoot;

    public EllipsoidParticleEmitter[] shootParticle;

    bool isDestroyed;

    [Tooltip("Layer to aim")]
    public LayerMask aimTargetLayer = 1 << 0;
    [Tooltip("Tags to the Aim ignore - tag this gameObject to avoid shot on yourself")]
    public List<string> ignoreTags;

    public Transform turretTank;

    void Awake() {
        
        // Unparenting in Awake puts the vehicle at the scene root, so it no longer follows its
        // former parent's transform.
        transform.parent = null;
    
    }
   
    void Start()
    {
        driving = true;

        // The Animator is cached only when the driver has one, which is why later code checks Anim
        // before using it.
        if (driver != null && driver.gameObject.GetComponent<Animator>())
        {
            Anim = driver.gameObject.GetComponent<Animator>();
            Anim.SetBool("Driving", driving);
        }
    }

    /// <summary>
    /// Repeats Start's setup so the driver can be put back into the seated, driving state after
    /// getting off.
    /// </summary>
    public void ResetAICar()
    {
        driving = true;

        if (driver != null && driver.gameObject.GetComponent<Animator>())
        {
            Anim = driver.gameObject.GetComponent<Animator>();
            Anim.SetBool("Driving", driving);
        }
    }


    public bool haveWeapon()
    {
        return isWeaponaryVehicle;
    }

    public void Shoot(bool s) {
        canShoot = s;
    }
    /// <summary>
    /// isDestroyed makes sure the manager's vehicle count is decremented once at most. Only
    /// vehicles flagged DestroyedAfterUSe are removed, and removal is delayed by 5 seconds.
    /// </summary>
    public void DestroyCarAfterUse()
    {
        if (!isDestroyed)
        {
            if (DestroyedAfterUSe)
            {
                isDestroyed = true;
                AIContoller.manager.currentVehicles--;
                Destroy(gameObject, 5);

            }
        }
    }


    /// <summary>
    /// The sound coroutine and the 10-second destroy start only when the driver's AudioSource is
    /// idle, so a repeat call while audio plays does not restart the dialogue. The driver is then
    /// moved to handleTrigger and unparented, so it is not carried or destroyed with the vehicle.
    /// </summary>
    public void getOff_Die()
    {
        driving = false;
        if (driver != null)
        {
            if (!driver.GetComponent<AudioSource>().isPlaying)
            {
                StopAllCoroutines(); 
                StartCoroutine(playDriverSounds());
                Destroy(driver.gameObject, 10);
            }
            

            driver.position = handleTrigger.position;
            driver.parent = null;
        }
        if (Anim)
        {
            Anim.SetBool("Driving", driving);
            Anim.SetBool("Police", false);
        }
    }

    /// <summary>
    /// Plays a random dialogue clip, waits for its length, then plays a random death clip.
    /// Random.Range with int bounds excludes the upper bound, so a Length of 3 yields indices 0 to
    /// 2.
    /// </summary>
    IEnumerator playDriverSounds()
    {
        driver.GetComponent<AudioSource>().clip = dialogue[Random.Range(0, dialogue.Length)];
        driver.GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(driver.GetComponent<AudioSource>().clip.length);
        
        driver.GetComponent<AudioSource>().clip = deathSoundClips[Random.Range(0, deathSoundClips.Length)];
        driver.GetComponent<AudioSource>().Play();
    }

    /// <summary>
    /// Setting Police to true makes Update move the driver to handleTrigger and open the door. Here
    /// the death clip plays at once, with no dialogue first.
    /// </summary>
    public void getOff_Aim()
    {
        driving = false;

        if (Anim)
        {
            Anim.SetBool("Driving", driving);
            Anim.SetBool("Police", true);
        }
        if (driver != null && !driver.GetComponent<AudioSource>().isPlaying)
        {
            driver.GetComponent<AudioSource>().clip = deathSoundClips[Random.Range(0, deathSoundClips.Length)];
            driver.GetComponent<AudioSource>().Play();
            Destroy(driver.gameObject, 10);
        }
    }

    void LaunchMissile()
    {
        // The missile is spawned at the fire point and given its damage and layer settings here,
        // but ShootBullet applies its force later.
        GameObject missile = Instantiate(Missile, MissileFirePoint.transform.position, MissileFirePoint.transform.rotation);

        vProjectileControl projectile = missile.GetComponent<vProjectileControl>();
        projectile.shooterTransform = transform;
        projectile.ignoreTags = ignoreTags;
        projectile.hitLayer = aimTargetLayer;
        projectile.damage.sender = gameObject.transform;
        projectile.startPosition = missile.transform.position;
        projectile.maxDamage = 200;
        projectile.minDamage = 50;
        projectile.DropOffStart = 8;
        projectile.DropOffEnd = 10;
        StartCoroutine(ShootBullet(missile,MissileFirePoint.transform.forward));

        if (turretTank)
        {
            // Recoil: the turret moves to local z -1.66 in 0.08 s, then returns to -1.33 over 0.2
            // s.
            LeanTween.moveLocalZ(turretTank.gameObject, -1.66f, .08f).setOnComplete(() =>
            {
                LeanTween.moveLocalZ(turretTank.gameObject, -1.33f, .2f);
            });

        }
    }

    IEnumerator ShootBullet(GameObject bullet, Vector3 dir)
    {
        // After a short delay, an impulse of 30 is applied along the normalized direction. The
        // empty catch swallows any failure, such as a missile without a Rigidbody.
        yield return new WaitForSeconds(0.01f);
        try
        {
            Rigidbody bulletRb = bullet.GetComponent<Rigidbody>();
            bulletRb.AddForce(dir.normalized * 30, ForceMode.Impulse);

        }
        catch
        {
        }
    }

    void Update()
    {
        if (myVehicle == vehicleType.Tank)
        {
            if (canShoot)
            {

                // With fireRate 1.5 at 60 fps, the counter reaches 1.5 after about 90 frames, then
                // resets to 0 and fires. Emitters are on only in the frame that fires and are
                // turned off on every other frame.
                counterFire += Time.deltaTime;

                if (counterFire >= fireRate)
                {

                    counterFire = 0;
                    LaunchMissile();
                    foreach (var emiter in shootParticle)
                    {
                        if (emiter)
                        {
                            emiter.emit = true;
                        }
                    }
                }
                else
                {
                    foreach (var emiter in shootParticle)
                    {
                        if (emiter)
                        {
                            emiter.emit = false;
                        }
                    }
                }
            }
        }

        // Everything below works on the driver, so vehicles without one stop here.
        if (!driver)
        {
            return;
        }
        if (driving)
        {
            driver.position = sitPoint.position;
            driver.rotation = sitPoint.rotation;
        }
        else if (Anim && Anim.GetBool("Police"))
        {
            // A lerp factor of deltaTime*20 closes about a third of the remaining gap per frame at
            // 60 fps. The door turns toward 45 degrees of yaw at 250 degrees per second.
            driver.position = Vector3.Lerp(driver.position, handleTrigger.position, Time.deltaTime * 20);
            door.localRotation = Quaternion.RotateTowards(door.localRotation, Quaternion.Euler(0, 45, 0), Time.deltaTime * 250);
        }
    }
}
