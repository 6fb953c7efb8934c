/*
 * Generic store contract with lookups by string id; Save, Remove and Update report success as task
 * results, while Flush runs synchronously.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

public interface IRepository<T>
{
    Task<bool> Save(T item);
    Task<bool> Remove(T item);
    Task<bool> Exists(string id);
    Task<T> Find(string id);
    Task<IEnumerable<T>> GetAll(bool convertPicturesToBase64 = false);
    Task<bool> Update(string id, int field, string value);
    void Flush();
}
