using UnityEngine;

public class DeviceTrigger : MonoBehaviour
{
    [SerializeField] private GameObject[] targets;//tablica przechowujaca objekty otwierane przez triggera
    private void OnTriggerEnter(Collider other)
    {
        // Any collider entering notifies every target; SendMessage without options logs an error
        // if a target lacks the method.
        foreach( GameObject target in targets)//pêtla foreach wysy³aj¹ca wiadomoœci do ka¿dego objektu
        {
            target.SendMessage("Activate");
        }

    }

    private void OnTriggerExit(Collider other)
    {
        foreach (GameObject target in targets)
        {
            target.SendMessage("Deactivate");
        }
    }
}
