/*
 * Declares a script with no fields or messages.
 */
using UnityEngine;

public class Cape : MonoBehaviour
{
}
