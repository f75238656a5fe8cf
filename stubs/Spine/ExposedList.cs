// Stand-in for the Spine runtime's ExposedList<T> (spine-csharp): a list whose backing array is public.
namespace Spine
{
    public class ExposedList<T>
    {
        public T[] Items = new T[0];
        public int Count;

        internal void Add(T item)
        {
            EnsureCount(Count + 1);
            Items[Count - 1] = item;
        }

        // Grows the list so that index count - 1 exists (new slots stay default).
        internal void EnsureCount(int count)
        {
            if (Items.Length < count)
                System.Array.Resize(ref Items, System.Math.Max(count, Items.Length * 2));
            if (Count < count)
                Count = count;
        }

        internal void Clear()
        {
            System.Array.Clear(Items, 0, Count);
            Count = 0;
        }
    }
}
