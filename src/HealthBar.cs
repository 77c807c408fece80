/*
 * Shows health on a slider. SetMaxHealth sets the maximum before the value, so the full amount is
 * not clipped.
 */
using UnityEngine;
using UnityEngine.UI;

public class HealthBar : MonoBehaviour
{
    public Slider slider;

    public void SetMaxHealth(int health) { slider.maxValue = health; slider.value = health; }

    public void SetHealth(int health) { slider.value = health; }
}
