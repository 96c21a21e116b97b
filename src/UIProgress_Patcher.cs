/*
 * Empty MonoBehaviour with no fields or methods of its own.
 */
using UnityEngine;

class UIProgress_Patcher : MonoBehaviour
{
}
