/*
 * Only holds an inspector-assigned EMTransition and has no behaviour of its own.
 */
using UnityEngine;

public class FeadInFeadUt : MonoBehaviour
{
    public EMTransition transition;
}
