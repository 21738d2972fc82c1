/*
 * Keeps a running gold total and raises AmountChanged with the new total after each Add.
 */
using System;
using UnityEngine;

public class Gold : MonoBehaviour
{
    int _amount;

    public event Action<int> AmountChanged;

    public void Add(int amount)
    {
        _amount += amount;
        if (AmountChanged != null)
            AmountChanged(_amount);
    }
}
