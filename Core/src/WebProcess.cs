 /*
  * Sends credential requests (login, password change, logout, heartbeat) and plain URL fetches to
  * an HTTPS server and returns the response text. Credential requests join user name, password, a
  * one-letter request code, product and version, an extra field and the MAC address with commas,
  * encode the result and put it in the query string. The MAC address is stored only by Login, so
  * earlier requests carry an empty one. Failed requests return an empty string and keep the
  * exception for Errors.
  */
 using System;

namespace Core
{
 public class WebProcess
 {
    private static Exception _err;
    private static string _macaddress = "";
 
    public static string Login(string userName, string password)
    {
        _macaddress = GetMACAddress();
        return ProcessReq('T', userName, password, "0");
    }

 public static string Changepassword(string newPassword)
 {
 return ProcessReq('C',LoginManager.UserName, newPassword, "0");
 }

 public static string Logout()
 {
    // In this state logout goes through TradeFactory and no server request is made.
    if (LoginManager.IsOMSValid)
    {
        TradeFactory.Logout();
        return "";
    }
 return ProcessReq('X', LoginManager.UserName, LoginManager.TempNewPassword, LoginManager.CurrentPubIP);
  }

    public static string SendHeartbeat()
    {
        return ProcessReq('H', LoginManager.UserName, LoginManager.TempNewPassword, LoginManager.CurrentPubIP);
    }

    public static string GetMessage(string url)
    {
        return ProcessReq(url);
    }

    public static string GetData(string url)
    {
        return ProcessReq(url);
    }

    private static string ProcessReq(char authType, string userName, string password, string pub)
    {
        // Credential requests are skipped entirely in this state, returning an empty string.
        if (LoginManager.IsOMSValid)
            return "";
        var userdatabin = Encode(userName + ',' + password + ',' + authType + ','
                                 + LoginManager.SystemProduct + LoginManager.Version + ',' + pub + ',' +
                                 _macaddress);
        var url = @"https://" + LoginManager.AuthenticationIP + @"/NAuth/NAuth.aspx?x=" + userdatabin;
        string result;
        var wc = new CWC {RequestTimeout = 40000};
        try
        {
            result = wc.DownloadString(new Uri(url));
        }
        catch (Exception ex)
        {
            result = "";
            // Only the latest failure is kept, and success does not clear it.
            _err = ex;
        }
        finally
        {
            wc.Dispose();
        }
        return result;
    }

 private static string ProcessReq(string url)
 {
 string result;
 var wc = new CWC { RequestTimeout = 40000 };
 try
  {
 result = wc.DownloadString(new Uri(url));
  }
 catch (Exception ex)
  {
    result = "";
    _err = ex;
  }
finally
  {
    wc.Dispose();
  }
    return result;
  }

    public static Exception Errors
    {
        get { return _err; }
    }

 private static string Encode(string stringToEncode)
    {
      string binstring = "";
      for (int i = 0; i < stringToEncode.Length; i++)
      {
          // Each char keeps its low 8 bits, and each 4-bit half maps to 'A' through 'P'. For
          // example, 'a' (0x61) becomes "GB".
          var bin = (byte) stringToEncode[i];
          int intL = (bin >> 4) & 0x0f;
          int intR = (bin >> 0) & 0x0f;
          binstring = binstring + ((char) (intL + 0x41));
          binstring = binstring + ((char) (intR + 0x41));
      }
      return binstring;
    }

 private static string GetMACAddress()
 {
 var nics = System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces();
 String sMacAddress = string.Empty;
 // The loop breaks after its first pass, so the result is the first adapter's address, which can
 // be empty.
 foreach (var adapter in nics)
  {
 if (sMacAddress != string.Empty) continue;
     adapter.GetIPProperties();
     sMacAddress = adapter.GetPhysicalAddress().ToString();
     break;
  }
 return sMacAddress;
  }
 }
}
