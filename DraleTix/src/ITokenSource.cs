/*
 * Token contract: ReadToken and Validate run as tasks, while Reset is synchronous.
 */
using System.Threading.Tasks;

public interface ITokenSource
{
    Task<string> ReadToken();
    Task<bool> Validate(string token);
    void Reset();
}
