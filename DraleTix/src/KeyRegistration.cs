/*
 * Creates or refreshes a stored key entry through the repository from the dependency service,
 * stamped with the current local time.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

public static class KeyRegistration
{
    public static async Task RegisterKeyAsync(KeyDescriptor descriptor, KeyRecord record, bool flush)
    {
        // Formatted with the current culture, so the text depends on device settings.
        string timestamp = DateTime.Now.ToString();

        // For an existing record, only the descriptor's values are written, field by field under
        // its id; the record's own contents are never read.
        if (record != null)
        {
            await DependencyService.Get<IRepository<KeyRecord>>().Update(descriptor.GetId(), 1, timestamp);
            await DependencyService.Get<IRepository<KeyRecord>>().Update(descriptor.GetId(), 3, descriptor.FriendlyName);
            await DependencyService.Get<IRepository<KeyRecord>>().Update(descriptor.GetId(), 4, descriptor.SecurityLevel.ToString());

            // Only this update path can flush; a new save never flushes.
            if (flush)
            {
                DependencyService.Get<IRepository<KeyRecord>>().Flush();
            }
        }
        else
        {
            await DependencyService.Get<IRepository<KeyRecord>>().Save(new KeyRecord
            {
                Id = descriptor.GetId(),
                FriendlyName = descriptor.FriendlyName,
                Description = timestamp,
                SecurityLevel = descriptor.SecurityLevel
            });
        }
    }
}
