/*
 * Bounded first-in-first-out queue: adding to a full queue first drops the oldest items until a
 * slot is free.
 */
using System.Collections;
using System.Collections.Generic;

public class FixedSizeQueue<T> : Queue<T>
{
    readonly int _size;

    public FixedSizeQueue(int size): base(size)
    {   
        _size = size;
    }

    /// <summary>
    /// Hides Queue&lt;T&gt;.Enqueue rather than overriding it, so only calls made through a
    /// FixedSizeQueue&lt;T&gt; reference apply the cap.
    /// </summary>
    public new void Enqueue(T item)
    {
     
        while (Count >= _size)
        {
            Dequeue();
        }
          
        base.Enqueue(item);
    }
}
