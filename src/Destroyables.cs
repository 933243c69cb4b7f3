/*
 * Breaks an object apart as soon as it starts. Each body part without a Rigidbody gets one plus a
 * BoxCollider and a child explosion effect, and is detached from its parent. Then every part with
 * a Rigidbody is pushed outward and destroyed after 10 seconds.
 */
using UnityEngine;

public class Destroyables : MonoBehaviour
{
    public GameObject ExplosionEffect;
    public bool isExpoloded;
    public GameObject[] BodyParts;
    public ForceMode forceMode;
    public float upwardsModifier = 1;
    public float ForceApplied = 150.0f;
    public float Radius = 50f;


    // Use this for initialization
    private void Start()
    {
        ApplyExplosion(ForceApplied , Radius);
    }

    public void ApplyExplosion(float force, float radius)
    {
        

        foreach(GameObject obj in BodyParts)
        {
            if (!obj.GetComponent<Rigidbody>())
            {
                obj.AddComponent<Rigidbody>();
                GameObject effect =  Instantiate(ExplosionEffect, obj.transform);
                effect.transform.SetParent(obj.transform);
                obj.transform.parent = null;
                obj.AddComponent<BoxCollider>();
            }
        }

        // Parts that already had a Rigidbody skip the setup above but are still pushed and
        // destroyed here.
        foreach (GameObject obj in BodyParts)
        {
            if (obj.GetComponent<Rigidbody>())
            {
                // The blast centre sits 2 units below this object, which adds an upward push
                // besides upwardsModifier.
                obj.GetComponent<Rigidbody>().AddExplosionForce(force, transform.position + new Vector3(0, -2, 0), radius, upwardsModifier, forceMode);
                Destroy(obj, 10);
            }
        }

    }
}
