/*
 * Contract for objects that accept a vDamage; hitReaction is true when callers leave it out.
 */
using UnityEngine;
using UnityEngine.Events;

namespace Invector.EventSystems
{   
    public interface vIDamageReceiver
    {
        void TakeDamage(vDamage damage, bool hitReaction = true);
    }   
}
