// Plain stand-in for the UnityScript runtime (UnityScript.Lang) that the converted scripts call:
// its growable Array, the length helpers, and parseInt.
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

    public static class Extensions
    {
        public static int get_length(System.Array array) => array.Length;
        public static int get_length(string text) => text.Length;
    }

    public static class UnityBuiltins
    {
        public static int parseInt(int value) => value;
    }
}
