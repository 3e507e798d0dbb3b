/*
 * Reports internet access through three checks in order, any of which returns false early: a
 * network interface is up, WinINet reports a connected state, and a WinINet connection test to a
 * fixed public address succeeds.
 */
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;

namespace ObtaTia.DocumentLibrary
{
  public class InternetAvailability
  {
    [DllImport("wininet.dll")]
    private extern static bool InternetGetConnectedState(out int description, int reservedValue);

    [DllImport("wininet.dll")]
    private static extern bool InternetCheckConnection(string url, int flag, int something);

    public static bool IsInternetAvailable()
    {
      // Any network connection available
      if (!NetworkInterface.GetIsNetworkAvailable())
        return false;

      // Get connection state
      int desc;
      // The description flags are read but not used; only the return value decides.
      if (!InternetGetConnectedState(out desc, 0))
        return false;

      // Check connection to www.google.com
      if (!InternetCheckConnection("http://www.google.com", 1, 0))
        return false;

      return true;
    }
  }
}
