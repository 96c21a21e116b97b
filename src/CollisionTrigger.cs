/*
 * Forwards this object's trigger and collision callbacks to targetObject by SendMessage, each to
 * its own configured method name, with the Collider or Collision as the argument. A callback is
 * ignored when its name is null or empty or when there is no target.
 */
using UnityEngine;

internal class CollisionTrigger : MonoBehaviour
{
    public GameObject targetObject = null;
    public string functionNameTriggerEnter = null;
    public string functionNameTriggerExit = null;
    public string functionNameTriggerStay = null;
    public string functionNameCollisionEnter = null;
    public string functionNameCollisionExit = null;
    public string functionNameCollisionStay = null;


    void OnTriggerEnter( Collider i_collider)
    {
        // Unity's bool test on targetObject is also false once that object has been destroyed.
        if (targetObject && string.IsNullOrEmpty(functionNameTriggerEnter) == false)
        {
            // SendMessage without options requires a receiver, so a name with no matching method
            // on targetObject logs an error.
            targetObject.SendMessage(functionNameTriggerEnter, i_collider);
        }
    }

    void OnTriggerExit(Collider i_collider)
    {
        if (targetObject && string.IsNullOrEmpty(functionNameTriggerExit) == false)
        {
            targetObject.SendMessage(functionNameTriggerExit, i_collider);
        }
    }

    void OnTriggerStay( Collider i_collider)
    {
        if (targetObject && string.IsNullOrEmpty(functionNameTriggerStay) == false)
        {
            targetObject.SendMessage(functionNameTriggerStay, i_collider);
        }
    }



    /// <summary>
    /// Collision callbacks pass the full Collision, which carries contact data, rather than just
    /// the Collider.
    /// </summary>
    void OnCollisionEnter(Collision i_collision)
    {
        if (targetObject && string.IsNullOrEmpty(functionNameCollisionEnter) == false)
        {
            targetObject.SendMessage(functionNameCollisionEnter, i_collision);
        }
    }

    void OnCollisionExit(Collision i_collision)
    {
        if (targetObject && string.IsNullOrEmpty(functionNameCollisionExit) == false)
        {
            targetObject.SendMessage(functionNameCollisionExit, i_collision);
        }
    }


    void OnCollisionStay(Collision i_collision)
    {
        if (targetObject && string.IsNullOrEmpty(functionNameCollisionStay) == false)
        {
            targetObject.SendMessage(functionNameCollisionStay, i_collision);
        }
    }
}
