/*
 * Holds a shared static lookup from strings to integers.
 */
using System.Collections.Generic;

class StringSwitchTable
    {
    internal static Dictionary<string, int> lookup;
    }
