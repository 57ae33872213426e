/*
 * Maps US denomination values to positions in currencySprites. For example, 20 maps to index 2, so
 * GetCurrencySprite(20) returns currencySprites[2], which needs at least twelve sprites in that
 * order. Lookups use exact double keys: the literal 0.1 matches, but a computed value that differs
 * in its last bits does not.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CurrencyIndexDictionary : MonoBehaviour
{
    public static CurrencyIndexDictionary instance;
    public List<Sprite> currencySprites;
    public Dictionary<double, int> USCurrencyDictionary;
    /// <summary>
    /// The table is built in the constructor, which runs when the object is created and before
    /// Awake.
    /// </summary>
    public CurrencyIndexDictionary()
    {
        currencySprites = new List<Sprite>();
        Dictionary<Double, int> indexDictionary = new Dictionary<Double, int>();
        indexDictionary.Add(100, 0);
        indexDictionary.Add(50, 1);
        indexDictionary.Add(20, 2);
        indexDictionary.Add(10, 3);
        indexDictionary.Add(5, 4);
        indexDictionary.Add(2, 5);
        indexDictionary.Add(1, 6);
        indexDictionary.Add(0.5, 7);
        indexDictionary.Add(0.25, 8);
        indexDictionary.Add(0.1, 9);
        indexDictionary.Add(0.05, 10);
        indexDictionary.Add(0.01, 11);
        USCurrencyDictionary = indexDictionary;
    }

    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    public Sprite GetCurrencySprite(double currencyValue)
    {
        int index;
        // An unknown value is logged and returns null instead of throwing.
        if (!USCurrencyDictionary.TryGetValue(currencyValue, out index))
        {

            Debug.LogError(" Key Not Found in CurrencyIndexDictionary class ");
            return null;
        }
        return currencySprites[index];
    }
}
