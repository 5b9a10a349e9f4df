/*
 * Holds a limb's attack type and switches its own Collider on or off through Enable, doing nothing
 * when no Collider is attached.
 */
using UnityEngine;

public class AttackLimb : MonoBehaviour
{
    public eAttackLimb type;

    public eAttackLimb Type { get { return type; } }

    public void Enable(bool enable)
    {
        if (gameObject.GetComponent<Collider>())
        {
            gameObject.GetComponent<Collider>().enabled = enable;
        }
    }
    
}
