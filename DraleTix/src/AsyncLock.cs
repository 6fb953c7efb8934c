/*
 * A lock for async code, built on a SemaphoreSlim with one slot. TryEnterAsync never waits and is
 * true only if the slot was free. EnterAsync waits and reports cancellation as false rather than
 * throwing. Release only after a true result.
 */
using System;
using System.Threading.Tasks;

public class AsyncLock
{
    private readonly System.Threading.SemaphoreSlim semaphore_;
    public AsyncLock()
    {
        this.semaphore_ = new System.Threading.SemaphoreSlim(1, 1);
    }

    public Task<bool> TryEnterAsync()
    {
        return this.semaphore_.WaitAsync(0);
    }

    public async Task<bool> EnterAsync(System.Threading.CancellationToken token)
    {
        if (token.IsCancellationRequested)
            return false;
        try
        {
            return await this.semaphore_.WaitAsync(System.Threading.Timeout.Infinite, token);
        }
        catch (Exception)
        {
            // A cancellation during the wait arrives here as OperationCanceledException, so false
            // means the lock was not taken.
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
