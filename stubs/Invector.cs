// Stand-in for the Invector third-person controller (not available here): the AI's health and
// death, the projectile that the tank fires, and the types that the project's interfaces name.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace Invector
{
    public class vDamage
    {
        public Transform sender;
    }

    public class v_AIController : MonoBehaviour
    {
        float health = 100;
        public bool isDead;
        /// <summary>Raised once, when health reaches 0; a scene wires it to the game.</summary>
        public UnityEvent onDead = new UnityEvent();

        public float currentHealth
        {
            get { return health; }
            set
            {
                health = value;
                if (health <= 0 && !isDead)
                {
                    isDead = true;
                    onDead.Invoke();
                }
            }
        }
    }
}

namespace Invector.ItemManager
{
    public class vItem { }
    public class vItemSlot { }
}

namespace Invector.vShooter
{
    public class vShooterWeapon : MonoBehaviour { }
}

public class vProjectileControl : MonoBehaviour
{
    public Transform shooterTransform;
    public List<string> ignoreTags = new List<string>();
    public LayerMask hitLayer;
    public Invector.vDamage damage = new Invector.vDamage();
    public Vector3 startPosition;
    public int maxDamage, minDamage;
    public float DropOffStart, DropOffEnd;
}

/// <summary>A human that walks the city; the hero's ground hit kills it.</summary>
public class AICharacterControl : MonoBehaviour
{
    public bool isDead;

    public void KillHumanByForce(GameObject attacker)
    {
        isDead = true;
    }
}
