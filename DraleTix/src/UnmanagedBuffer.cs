/*
 * Holds 128 bytes of unmanaged memory from Marshal.AllocHGlobal, taken in the constructor and
 * released by Dispose; Write and Read copy whole byte arrays in and out of the block at a byte
 * offset from its start.
 */
using System;

public sealed class UnmanagedBuffer: IDisposable
{
    private nint _pointer;

    public UnmanagedBuffer()
    {
        this.SetHandle(System.Runtime.InteropServices.Marshal.AllocHGlobal(128));
    }

    public void Dispose()
    {
        // If there is a backing resource, free it.
        if (this.GetHandle() != IntPtr.Zero)
        {
            System.Runtime.InteropServices.Marshal.FreeHGlobal(this.GetHandle());
            // Zeroing the handle turns a second Dispose into a no-op.
            this.SetHandle(IntPtr.Zero);
        }
    }

    public nint GetHandle() { return this._pointer; }

    private void SetHandle(nint value) { this._pointer = value; }

    public void Write(byte[] data, int offset = 0)
    {
        System.Runtime.InteropServices.Marshal.Copy(data, 0, IntPtr.Add(this.GetHandle(), offset), data.Length);
    }
    public byte[] Read(int amount, int offset = 0)
    {
        byte[] result = new byte[amount];
        System.Runtime.InteropServices.Marshal.Copy(IntPtr.Add(this.GetHandle(), offset), result, 0, amount);
        return result;
    }
}
