/*
 * Draws the inventory on each OnGUI pass as a row of 70 by 50 boxes starting at (20, 610), each
 * with an item's count and an icon loaded from Resources under Icons/ plus the item name.
 */
using System.Collections.Generic;
using UnityEngine;

public class BasicUI : MonoBehaviour
{
    void OnGUI()
    {
        int xOffset = 20;
        int yOffset = 610;
        int width = 70;
        int height = 50;
        int margin = 10;

        List<string> inventory = Managers.Inventory.GetItemList(); //objekt klasy List odczytuj¹cy przedmioty z inventory

        if (inventory.Count == 0)
        {
            GUI.Box(new Rect(xOffset, yOffset, width, height), "No Items");
        }

        foreach (string itemName in inventory)
        {
            int itemCount = Managers.Inventory.GetItemCount(itemName);//wyœwietlanie iloœci przedmiotów
            Texture2D icon = Resources.Load<Texture2D>("Icons/" + itemName);// wyœwietlanie ikon przedmiotów
            GUI.Box(new Rect(xOffset, yOffset, width, height), new GUIContent("(" + itemCount + ")", icon));
            // Each box starts 80 pixels right of the last: width plus margin.
            xOffset += width + margin;
        }
    }
}
