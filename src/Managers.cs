using UnityEngine;

[RequireComponent(typeof(InventoryManager))]
public class Managers : MonoBehaviour
{
    /// <summary>
    /// Set in Awake; reads null before that Awake has run.
    /// </summary>
    public static InventoryManager Inventory { get; private set; }//dostep do inventory z kazdego skryptu

    void Awake()
    {
        Inventory = GetComponent<InventoryManager>();
    }
}
