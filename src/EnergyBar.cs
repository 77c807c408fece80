/*
 * Shows energy on a slider. SetMaxEnergy sets the maximum before the value, so the full amount is
 * not clipped.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnergyBar : MonoBehaviour
{
    public Slider slider;

    public void SetMaxEnergy(int energy) { slider.maxValue = energy; slider.value = energy; }

    public void SetEnergy(int energy) { slider.value = energy; }
}
