// Stand-in for UnityScript's dynamic list (UnityScript.Lang.Array).
namespace UnityScript.Lang {
    public class Array : System.Collections.CollectionBase {
        public int length => Count;
        /// <summary>
        /// Read-only here; UnityScript's Array also allows assigning by index.
        /// </summary>
        public object this[int index] => InnerList[index];
        public void Add(object value) => InnerList.Add(value);
        public void clear() => Clear();
        public static implicit operator Array(System.Array values) {
            Array array = new Array();
            foreach (object value in values) array.Add(value);
            return array;
        }
    }
}
