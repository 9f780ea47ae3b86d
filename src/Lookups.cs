/*
 * Three static string-to-int dictionaries, left null until assigned elsewhere.
 */
using System.Collections.Generic;

static class Lookups
{
    static internal Dictionary<string, int> FirstLookup;
    static internal Dictionary<string, int> SecondLookup;
    static internal Dictionary<string, int> ThirdLookup;
}
