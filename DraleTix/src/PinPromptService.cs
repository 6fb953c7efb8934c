using System;
using System.Collections.Generic;
using System.Threading.Tasks;

public class KeyIdMap
{
    private readonly Dictionary<string, int> assignments_;
    private int atom_ = 0;
    public KeyIdMap()
    {
        this.assignments_ = new Dictionary<string, int>();
        this.atom_ = 0;
    }

    public int GetOrAddId(string name)
    {
        int code;
        if (!this.assignments_.TryGetValue(name, out code))
            code = this.assignments_[name] = this.atom_++;
        return code;
    }
}

public class AsyncLock
{
    private readonly System.Threading.SemaphoreSlim semaphore_;
    public AsyncLock()
    {
        this.semaphore_ = new System.Threading.SemaphoreSlim(1, 1);
    }

    public Task<bool> TryEnterAsync()
    {
        // A zero timeout never waits, so this yields false at once when the lock is held.
        return this.semaphore_.WaitAsync(0);
    }

    public async Task<bool> EnterAsync(System.Threading.CancellationToken token)
    {
        if (token.IsCancellationRequested)
            return false;
        try
        {
            // Waits with no timeout, so this returns only once entered or returns false when the
            // token is cancelled while waiting.
            return await this.semaphore_.WaitAsync(-1, token);
        }
        catch (Exception)
        {
            return false;
        }
    }

    public void Release()
    {
        try
        {
            this.semaphore_.Release();
        }
        catch (Exception)
        {
        }
    }
}

public sealed class UnmanagedBuffer: IDisposable
{
    private nint _pointer;

    public UnmanagedBuffer()
    {
        // Fixed 128-byte block, so every Write and Read must keep offset plus length within 128
        // bytes.
        this.SetHandle(System.Runtime.InteropServices.Marshal.AllocHGlobal(128));
    }

    public void Dispose()
    {
        // If there is a backing resource, free it.
        if (this.GetHandle() != IntPtr.Zero)
        {
            System.Runtime.InteropServices.Marshal.FreeHGlobal(this.GetHandle());
            // Clearing the handle makes a second Dispose skip the free.
            this.SetHandle(IntPtr.Zero);
        }
    }

    public nint GetHandle() { return this._pointer; }

    private void SetHandle(nint value) { this._pointer = value; }

    public void Write(byte[] data, int offset = 0)
    {
        // No bounds check against the 128-byte allocation, so offset plus data.Length must stay
        // within 128.
        System.Runtime.InteropServices.Marshal.Copy(data, 0, IntPtr.Add(this.GetHandle(), offset), data.Length);
    }
    public byte[] Read(int amount, int offset = 0)
    {
        byte[] result = new byte[amount];
        System.Runtime.InteropServices.Marshal.Copy(IntPtr.Add(this.GetHandle(), offset), result, 0, amount);
        return result;
    }
}
