/*
 * On a Fire3 press, sends Operate to every collider within radius of this object, and receivers
 * without Operate are skipped.
 */
using UnityEngine;

public class DeviceOperator : MonoBehaviour
{
    public float radius = 1.5f;
    void Update()
    {
        if (Input.GetButtonDown("Fire3"))
        {
            foreach(Collider other in Physics.OverlapSphere(transform.position , radius)) //wyszukiwanie objektów w w okrêgu opartym na promieniu
            {
                other.SendMessage("Operate",SendMessageOptions.DontRequireReceiver);
            }
        }
    }
}
