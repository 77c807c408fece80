/*
 * Counts collected items by name. AddItem adds one to GetItemCount, which gives 0 for unknown
 * names, and GetItemList returns a copy of the names.
 */
using System.Collections.Generic;
using UnityEngine;

public class InventoryManager : MonoBehaviour
{
    private Dictionary<string, int> _items = new Dictionary<string, int>();//nazwa przedmiotu i jego ilosc

    public void AddItem(string name)
    {
        _items[name] = GetItemCount(name) + 1;
    }

    public List<string> GetItemList()
    {
        return new List<string>(_items.Keys);
    }

    public int GetItemCount(string name)
    {
        return _items.ContainsKey(name) ? _items[name] : 0;
    }
}
