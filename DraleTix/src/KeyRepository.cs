/*
 * Keeps key records in a list that is loaded from a JSON file on first access, and answers every
 * repository call against that in-memory list with an already-completed task. Records match by Id
 * using ordinal string equality, so at most one record per Id stays in the list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;

public class KeyDescriptor
{
    private readonly string id;

    public KeyDescriptor(string id)
    {
        this.id = id;
    }

    public string GetId()
    {
        return id;
    }

    public string FriendlyName { get; set; }

    public int SecurityLevel { get; set; }
}

public class KeyRecord
{
    public string Id { get; set; }

    public string FriendlyName { get; set; }

    public string Description { get; set; }

    public int SecurityLevel { get; set; }
}

/// <summary>
/// Each kind's value is its bit length.
/// </summary>
public enum UuidKind
{
    Uuid16 = 16,
    Uuid32 = 32,
    Uuid128 = 128
}

/// <summary>
/// The key records, kept in keys.json under the app's local data folder. Changes stay in memory until Flush
/// writes the file.
/// </summary>
public class KeyRepository : IRepository<KeyRecord>
{
    private readonly string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "keys.json");

    private List<KeyRecord> records;

    private List<KeyRecord> Records
    {
        get
        {
            if (records == null)
            {
                // The file is read only once per repository instance, so later changes to it on
                // disk are not seen.
                records = File.Exists(path) ? JsonConvert.DeserializeObject<List<KeyRecord>>(File.ReadAllText(path)) : new List<KeyRecord>();
            }
            return records;
        }
    }

    public Task<bool> Save(KeyRecord item)
    {
        // Removing first keeps Ids unique, and the replaced record moves to the end; for example,
        // saving B into [A, B, C] gives [A, C, B].
        Records.RemoveAll(r => r.Id == item.Id);
        Records.Add(item);
        return Task.FromResult(true);
    }

    public Task<bool> Remove(KeyRecord item)
    {
        return Task.FromResult(Records.RemoveAll(r => r.Id == item.Id) > 0);
    }

    public Task<bool> Exists(string id)
    {
        return Task.FromResult(Records.Any(r => r.Id == id));
    }

    public Task<KeyRecord> Find(string id)
    {
        return Task.FromResult(Records.FirstOrDefault(r => r.Id == id));
    }

    public Task<IEnumerable<KeyRecord>> GetAll(bool convertPicturesToBase64 = false)
    {
        // ToList hands out a copy, so callers can't add to or remove from the repository's list,
        // though the record objects are shared.
        return Task.FromResult<IEnumerable<KeyRecord>>(Records.ToList());
    }

    /// <summary>
    /// Field 1 is the description, 3 the friendly name and 4 the security level; false for an unknown id or field.
    /// </summary>
    public Task<bool> Update(string id, int field, string value)
    {
        KeyRecord record = Records.FirstOrDefault(r => r.Id == id);
        if (record == null)
        {
            return Task.FromResult(false);
        }

        switch (field)
        {
            case 1:
                record.Description = value;
                break;
            case 3:
                record.FriendlyName = value;
                break;
            case 4:
                // int.Parse throws FormatException on text such as "high", and the record's
                // security level stays as it was.
                record.SecurityLevel = int.Parse(value);
                break;
            default:
                return Task.FromResult(false);
        }
        return Task.FromResult(true);
    }

    public void Flush()
    {
        // CreateDirectory does nothing if the folder already exists; without it, WriteAllText
        // would throw DirectoryNotFoundException for a missing folder.
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.WriteAllText(path, JsonConvert.SerializeObject(Records));
    }
}
