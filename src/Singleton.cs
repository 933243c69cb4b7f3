/*
 * An empty generic MonoBehaviour base, constrained to MonoBehaviour types, with no members.
 */
using UnityEngine;

public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
}
