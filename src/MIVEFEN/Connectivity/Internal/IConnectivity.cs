/*
 * Connectivity queries, plus initialisation and registration calls, behind one platform interface.
 */
namespace MIVEFEN.Connectivity.Internal
{
    public interface IConnectivity
    {
        void Init();
        bool IsConnected();
        bool IsConnectedWifi();
        bool IsConnectedMobile();
        bool IsConnectedFast();
        void Register();
        void Deregister();
    }
}
