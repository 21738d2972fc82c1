/*
 * Declares a MonoBehaviour with no body; attached to an object it does nothing.
 */
using UnityEngine;

public class CrashTrigger : MonoBehaviour
{
}
