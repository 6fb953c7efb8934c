/*
 * Hands out integer ids per name in order of first request: the first new name gets 0, the next 1,
 * and a repeated name gets its earlier id.
 */
using System.Collections.Generic;

public class KeyIdMap
{
    private readonly Dictionary<string, int> assignments_;
    private int nextId_ = 0;
    public KeyIdMap()
    {
        this.assignments_ = new Dictionary<string, int>();
        this.nextId_ = 0;
    }

    public int GetOrAddId(string name)
    {
        int code;
        if (!this.assignments_.TryGetValue(name, out code))
            code = this.assignments_[name] = this.nextId_++;
        return code;
    }
}
