/*
 * Extension methods that find the most frequent value or values in a sequence. They count how
 * often each item occurs in a dictionary keyed by item, then scan those counts for the highest.
 * Both return an empty result when the sequence is null or has no items: the default value of T,
 * or an empty list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using System.Linq; //this is for Enumerable.Count

using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class NonGenClass
{
    /// <summary>
    /// Ties follow the dictionary's enumeration order, because only a strictly higher count
    /// replaces the current mode, so the first key to reach the top count is kept. The sequence is
    /// enumerated twice, once by Count() and once by the loop.
    /// </summary>
    public static T Mode<T>(this IEnumerable<T> list)
    {
        T mode = default(T);

        if (list != null && list.Count() > 0)
        {
            var hashDictionary = new Dictionary<T, int>();

            foreach (var item in list)
            {
                //Increases the count of appropriate dictionary entry
                if (hashDictionary.ContainsKey(item))
                {
                    hashDictionary[item]++;
                }
                //or adds a new
                else
                {
                    hashDictionary.Add(item, 1);
                }
            }

            int maxValue = 0;

            //Iterate over each hashDictionary entry to find max value
            foreach (KeyValuePair<T, int> pair in hashDictionary)
            {
                if (pair.Value > maxValue)
                {
                    mode = pair.Key;
                    maxValue = pair.Value;
                }
            }
        }

        return mode;
    }

    /// <summary>
    /// Returns every value that shares the top count; for a, a, b, b, c the counts are 2, 2 and 1,
    /// so the result holds a and b.
    /// </summary>
    public static List<T> Modes<T>(this IEnumerable<T> list)
    {
        List<T> result = new List<T>();

        if (list != null && list.Count() > 0)
        {
            var hashDictionary = new Dictionary<T, int>();

            foreach (var item in list)
            {
                //Increases the count of appropriate dictionary entry
                if (hashDictionary.ContainsKey(item))
                {
                    hashDictionary[item]++;
                }
                //or adds a new
                else
                {
                    hashDictionary.Add(item, 1);
                }
            }

            int maxValue = 0;

            //Iterate over each hashDictionary entry to find max value
            foreach (KeyValuePair<T, int> pair in hashDictionary)
            {
                if (pair.Value > maxValue)
                {
                    result.Clear();
                    result.Add(pair.Key);
                    maxValue = pair.Value;
                }
                else if (pair.Value == maxValue)
                {
                    result.Add(pair.Key);
                    maxValue = pair.Value;
                }
            }
        }
        return result;
    }
}
