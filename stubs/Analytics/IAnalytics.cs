// Stand-in for the outside Analytics library: only the member this library calls.
namespace Analytics
{
    public interface IAnalytics
    {
        void SendEvent(string category, string action, string label);
    }
}
