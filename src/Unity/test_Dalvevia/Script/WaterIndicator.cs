/*
 * Counts down charges and shows them as "left/total". Start resets the count to _charges, so an
 * inspector value replaces the initial 5. SpendCharge never goes below zero but still refreshes
 * the label.
 */
using UnityEngine;
using UnityEngine.UI;

public class WaterIndicator : MonoBehaviour
{
    public GameObject _indicatorGO;
    public Text _label;

    public int _charges = 5;
    int _chargesLeft = 5;

    // Use this for initialization
    void Start ()
    {
        _chargesLeft = _charges;
        _indicatorGO.SetActive(true);
        UpdateLabel();
    }

    public void SpendCharge()
    {
        if (_chargesLeft > 0)
            _chargesLeft--;
        UpdateLabel();
    }

    void UpdateLabel()
    {
        _label.text = _chargesLeft + "/" + _charges;
    }
}
