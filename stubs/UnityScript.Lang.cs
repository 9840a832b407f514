// Plain stand-in for the UnityScript runtime (UnityScript.Lang) that the scripts call:
// its growable Array.
using System.Collections.Generic;

namespace UnityScript.Lang
{
    public class Array
    {
        readonly List<object> items = new List<object>();

        public int length => items.Count;

        public object this[int index]
        {
            get => items[index];
            set => items[index] = value;
        }

        public void Push(object value) => items.Add(value);
        public void Sort() => items.Sort();
    }
}
