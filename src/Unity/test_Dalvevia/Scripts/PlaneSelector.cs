/*
 * Declares an empty MonoBehaviour, which adds no fields and no behaviour to its object.
 */
using UnityEngine;

public class PlaneSelector : MonoBehaviour
{
}
