using UnityEngine;

public class CollectibleItem : MonoBehaviour
{
    [SerializeField] private string itemName;//nazwa przedmiotu

    private void OnTriggerEnter(Collider other)
    {
        // Any collider picks the item up; the name must match an icon under Resources/Icons for
        // BasicUI.
        Managers.Inventory.AddItem(itemName);//dodawanie przedmiotu do IvnentoryManagera
        Destroy(gameObject);
    }
}
