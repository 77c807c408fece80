/*
 * Slides the object by dPos to open and back to close. Operate toggles, while Activate and
 * Deactivate move only when the state differs, so repeated calls never shift it twice.
 */
using UnityEngine;

public class DoorOpenDevice : MonoBehaviour
{
  [SerializeField] private Vector3 dPos;
    private bool _open = false;

    public void Operate()
    {
        if (_open)
        {
            transform.position -= dPos;
        }
        else
        {
            transform.position += dPos;
        }
        _open = !_open;

    }

    public void Activate()
    {
        if (!_open)
        {
            transform.position += dPos;
            _open = true;
        }
    }

    public void Deactivate()
    {
        if (_open)
        {
            transform.position -= dPos;
            _open = false;
        }
    }

}
