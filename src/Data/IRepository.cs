/*
 * Contract for storing, removing, listing and counting items of one type.
 */
using System.Collections.Generic;

namespace ValleRel.Data
{
    public interface IRepository<T>
    {
        void Add(T item);
        void Remove(T item);
        IEnumerable<T> GetAll();
        long Count();
    }
}
