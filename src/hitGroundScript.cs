/*
 * Performs a ground slam when this trigger touches a collider on layer 10 while the player's base
 * animator layer is in the "jumpattack" state. The impact point is the point on the touched
 * collider's bounds nearest this object. A sphere of radius 10 around that point kills tagged
 * humans and enemies and pushes traffic vehicles. Particles are spawned at the same point and
 * destroyed after half a second.
 */
using UnityEngine;

public class hitGroundScript : MonoBehaviour
{
    public GameObject groundParticles, player;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.layer == 10)
        {
            if (player.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("jumpattack"))
            {
                ExplosionDamage(other.gameObject.GetComponent<Collider>().ClosestPointOnBounds(this.transform.position), 10);
                GameObject temp = Instantiate(groundParticles, other.gameObject.GetComponent<Collider>().ClosestPointOnBounds(this.transform.position), Quaternion.identity);
                Destroy(temp.gameObject, 0.5f);
            }
        }

    }

    private void ExplosionDamage(Vector3 center, float radius)
    {
        Collider[] hitColliders = Physics.OverlapSphere(center, radius);
        for (int i = 0; i < hitColliders.Length; i++)
        {
            // The tags are tested in order with else-if, so each collider found gets at most one
            // effect.
            if (hitColliders[i].gameObject.CompareTag("Human"))
            {
                if (hitColliders[i].GetComponent<AICharacterControl>())
                    hitColliders[i].GetComponent<AICharacterControl>().KillHumanByForce(gameObject);
            }
            else if (hitColliders[i].gameObject.CompareTag("Enemy"))
            {
                hitColliders[i].GetComponent<Invector.v_AIController>().currentHealth = 0;
            }
            else if (hitColliders[i].gameObject.CompareTag("TrafficVehicle"))
            {
                if(hitColliders[i].GetComponent<Rigidbody>()!=null)
                {
                    // An upwards modifier of 30 applies the force as if from 30 units below the
                    // centre, which lifts vehicles. The force fades with distance and is zero at
                    // the radius.
                    hitColliders[i].GetComponent<Rigidbody>().AddExplosionForce(1000000, center, radius, 30);
                    print("Vehicle Hitted");
                }
            }
        }
    }
}
