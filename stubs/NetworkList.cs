// Stand-in for the NETWORKLIST interop assembly that a COM reference to the Windows Network List
// Manager makes on Windows. These are the COM interop declarations themselves, laid out after the
// Windows SDK's public documentation of INetworkListManager; only IsConnectedToInternet is called,
// the members before it keep their places in the interface.
using System;
using System.Runtime.InteropServices;

namespace NETWORKLIST
{
    [ComImport, Guid("DCB00000-570F-4A9B-8D69-199FDBA5723B"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface INetworkListManager
    {
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetNetworks(int flags);

        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetNetwork(Guid networkId);

        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetNetworkConnections();

        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetNetworkConnection(Guid networkConnectionId);

        [DispId(5)]
        bool IsConnectedToInternet { [return: MarshalAs(UnmanagedType.VariantBool)] get; }
    }

    [ComImport, Guid("DCB00000-570F-4A9B-8D69-199FDBA5723B"), CoClass(typeof(NetworkListManagerClass))]
    public interface NetworkListManager : INetworkListManager
    {
    }

    [ComImport, Guid("DCB00C01-570F-4A9B-8D69-199FDBA5723B"), ClassInterface(ClassInterfaceType.None)]
    public class NetworkListManagerClass
    {
    }
}
