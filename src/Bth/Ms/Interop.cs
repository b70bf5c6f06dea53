/*
 * Declares sequential-layout structs that mirror Win32 time and socket-address data, so they can
 * be passed to unmanaged code.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Security;

namespace Zentevik.LanmeBex.DataSDK.Bth.Ms
{
    /// <summary>
    /// Eight 16-bit fields in Win32 SYSTEMTIME order, 16 bytes in all.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    internal struct SYSTEMTIME
    {
        short wYear;
        short wMonth;
        short wDayOfWeek;
        short wDay;
        short wHour;
        short wMinute;
        short wSecond;
        short wMilliseconds;
    }

    /// <summary>
    /// A socket address pointer with its length in bytes, as in Winsock SOCKET_ADDRESS.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    internal struct SOCK_ADDRESS
    {
        public IntPtr	lpSockaddr;
        public int		iSockaddrLength;
    }
}
