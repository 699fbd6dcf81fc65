/*
 * A fixed-capacity ring that keeps the most recent items. Add writes at _index and wraps to slot 0
 * once the array is full, overwriting the oldest item, while _count stops growing at the capacity.
 * Logical index 0 is the oldest kept item, and the indexer, Contains, IndexOf and CopyTo all reach
 * array slots through GetRealIndex. Insertion at a position, removal and enumeration throw
 * NotImplementedException, so the type is used through Add, the indexer and the search methods.
 */
using System;
using System.Collections.Generic;

namespace PrivoVan
{
    public class CircularBuffer<T>: IList<T>
    {
     
             #region Public Methods

        #region ICollection<T> Members
        /// <summary>
        /// With capacity 3, adding a, b, c fills slots 0-2 and leaves _index at 3; adding d resets
        /// _index to 0, overwrites a, and leaves _index at 1 with _count still 3.
        /// </summary>
        public void Add(T item)
        {

            if (_index == Length)
                _index = 0;
            _buffer[_index++] = item;
            if (_count < Length)
                _count++;
        }
        public void Insert(int i, T item) 
        { 
            throw new NotImplementedException("Not supported");
        }

    
        public bool Remove(T item) 
        {
            throw new NotImplementedException("Not supported");
        }
   
        public void RemoveAt(int i)
        { 
            throw new NotImplementedException("Not supported");
        }
        public IEnumerator<T> GetEnumerator() 
        { 
            throw new NotImplementedException("Not supported");
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            throw new NotImplementedException("Not supported");
        }

        
        /// <summary>
        /// Only the counters are reset; old items stay in the array until overwritten, and the next
        /// Add starts at slot 0 again.
        /// </summary>
        public void Clear()
        {
             _index = 0;
             _count = 0;
        }
        public void CopyTo(T[] array, int arrayIndex)
        {
            if (array == null)
                throw new ArgumentNullException("array is a null reference");

            if (arrayIndex < 0)
                throw new ArgumentOutOfRangeException("arrayIndex is less than 0.");

            // The target needs room for every kept item after arrayIndex, because the items are
            // copied oldest first through the logical indexer.
            if (array.Rank > 1 || array.Length - arrayIndex < _count)
                throw new ArgumentException
                    ("array dimensions don't fit this buffer");

            for (int i = 0; i < _count; i++)
            {
                array[arrayIndex + i] = this[i];
            }
        }
        public int Count
        {
            get { return _count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public bool Contains(T item)
        {
            for (int i = 0; i < _count; i++)
            {
                // Uses the default equality comparer; a match means Equals returns true.
                bool result = EqualityComparer<T>.Default.Equals(item, this[i]);
                if (result) return true;
            }
            return false;
        }

              #endregion //ICollection<T> Members


        #region IList<T> Members
       
        public T this[int i]
        {
            get 
            {
                return _buffer[GetRealIndex(i)];
            }
            set 
            {
                _buffer[GetRealIndex(i)] = value;
            }
        }

        /// <summary>
        /// _index points just past the newest item. It is at least 1 whenever _count is positive,
        /// because Add increments it after each write, so _index - 1 is the newest slot even after
        /// wrapping.
        /// </summary>
        public T Last()
        {
            if (_count <= 0) throw new Exception("Buffer is empty");
              return _buffer[_index - 1];
        }

        public int IndexOf(T item)
        {
            for (int i = 0; i < _count; i++)
            {
                if (EqualityComparer<T>.Default.Equals(item, this[i]))
                    return i;
            }
            return -1;
        }
        #endregion //IList<T> Members

        #endregion //Public Methods


        #region Constructors

        public CircularBuffer(int capacity)
        {
            // Zero or negative capacity is rejected because Add needs at least one slot to write
            // into.
            if (!(capacity > 0))
                throw new ArgumentException
                    ("Capacity must be greater than 0");
            _buffer = new T[capacity];
        }

        public CircularBuffer() : this(DefaultCapacity) { }

        #endregion //Constructors

        #region Private Implementation


        // Underlying buffer
        private T[] _buffer;

        protected int Length
        {
            get { return _buffer.Length; }
        }

        // Index of next insertions
        int _index = 0;

        // Count of items in underlying buffer.
        int _count = 0;

        const int DefaultCapacity = 256;

        /// <summary>
        /// Maps a logical position to an array slot. Before the buffer is full, items sit in slots
        /// 0 to _count-1, so the index is used as is. Once it is full, the oldest item is at
        /// _index, so with capacity 4 and _index 1, logical 3 maps to (1+3)%4 = 0.
        /// </summary>
        int GetRealIndex(int index)
        {
            // On an empty buffer, index 0 maps to slot 0 instead of throwing, so the indexer reads
            // or writes that slot without changing _count.
            if (index == 0 && Count == 0)
                return 0;

            if (index < 0)
                throw new ArgumentOutOfRangeException
                    ("Index must be greater than or equal to zero");

            if (index >= _count)
                throw new ArgumentOutOfRangeException
                   ("Index greater than the number of items.");

            if (_count == Length)
            {
                index = (_index + index) % Length;
            }

            return index;
        }
      

        #endregion //Private Implementation

    }
}
