/*
 * Scanning contract whose per-device calls take a MAC string; six of its nine calls return tasks,
 * while StartScan, GetDebugLog and UpdateIDList run synchronously.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

public interface IBleScanner
{
    Task<bool> Connect(string MAC, bool GetOnlyParameters);
    void StartScan(bool DoStart);
    Task<IList<string>> GetSeenDevicesInRange(int timerange_s);
    Task<byte[]> GetCustomParameters(string MAC);
    Task<int> GetSignalStrength(string mac);
    Task<bool> Close();
    Task<bool> Start();
    string GetDebugLog();
    void UpdateIDList();
}
