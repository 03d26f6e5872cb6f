/*
 * Serializable event data that adds no members of its own.
 */
using System;
using DataObjects.NET;

namespace Alrato.Data.Query {
    [Serializable]
    public class QueryNavigatorEventArgs : EventArgs
    {
    }

}
