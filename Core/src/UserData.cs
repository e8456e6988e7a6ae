 /*
  * Packs a user's data folder into one blob of records, each a 20-byte zero-padded file name, a
  * 2-byte big-endian length and the content, then uploads it, or downloads such a blob and unpacks
  * it into the folder. The static path and remote-name fields are shared by both directions. The
  * portfolio methods point them at a sibling Portfolio folder and a PF-suffixed name, and they are
  * reset to the user defaults after each transfer.
  */
 using System;
 using System.Collections.Generic;
 using System.IO;
 using System.Net;
 using Core.Res;
 using Core.Table;
 using System.ComponentModel;

namespace Core
{
 public class UserData
 {
 private static string Url => "https://" + LoginManager.DataServerIP + "/Instrument/";
 private static readonly string Foldername = Res.Strings.Get("APPTITLE");
 private static string _downloadfn = LoginManager.UserName;
 private static String _filepath = LoginManager.UserPath;
 private static string _upfilename = LoginManager.UserName;
  
 public static void Get()
 {
 string fileUrl = Url + "GetSet.aspx?fn=" + Foldername + "&fin=" + _downloadfn + "&ext=.dat";
     CWC c = new CWC();
 try
 {
 var data = c.DownloadData(fileUrl);

 if (data == null)
     return;
 // Each pass decodes one record, and offset points at the start of the next name field.
 int offset = 0;
 while (offset < data.Length)
   {
 int y = offset + 20;
 string fname = "";
 int i;
 for (i = offset; i < y; i++)
  {
 int letter = data[i];
 // Zero bytes are the name padding written by the upload, so they are dropped from the name.
 if (letter == 0) continue;
     fname += (char)letter;
  }

 // After the loop i is offset+20, the high length byte, and the content starts at offset+22.
 // Example: bytes 0x01 0x2C give 300, so the next record starts at offset+322.
 y += 2;
 int lengthdata = data[i++] << 8;
 lengthdata += data[i];
 offset = y + lengthdata;
            
 byte[] filestream = new byte[lengthdata];
 int index = 0;
 for (int j = y; j < offset; j++)
  {
 filestream[index] = data[j];
 index++;
 }
 // Names that are empty, ".", ".." or contain invalid file-name characters are skipped rather than
 // written, so each file lands directly in the folder.
 if (IsPlainFileName(fname))
     File.WriteAllBytes(_filepath + @"\" + fname, filestream);
  }     
    }
 catch (Exception)
 {
    // Any failure in the download, the parsing or a write ends here with the same message, and
    // files written before it stay on disk.
    ConfirmBox.Show("User data file not found in server");
 }
  }

 private static bool IsPlainFileName(string name)
 {
     return name.Length > 0 && name != "." && name != ".."
            && name.IndexOfAny(Path.GetInvalidFileNameChars()) < 0;
 }

 public static void SaveLUserData()
 {
    TableManagers.Save();
    LoginManager.ThemeId = Themes.CurrentThemeId();
    if (!Directory.Exists(_filepath))
        return;
 var directory = new DirectoryInfo(_filepath);
 foreach (var file in directory.GetFiles())
  {
 string fname = file.Name;
  
 // Only files already present in the folder trigger a save. Owners whose file is absent are not
 // asked to save, and unknown names are ignored.
 switch (fname)
  {
 case "Dnuostsuc.dat":
     Sound.SaveSoundFilePath();
 continue;
 case "pwsl.dat":
 Store.Save();
     continue;
 case "App.dat":
 LoginManager.SaveAppData();
     continue;

 case "Inds.dat":
 case "opplis.dat":
 case "cws.dat":
 case "Alerts.dat":
 case "WatchLists.cwl":
 case "arsno.dat":
 case "uslist.dat":
     // These owners save through the SaveUserData event, which receives the file name.
     EventManager.Invoke("SaveUserData", fname);
     continue;
 default:
     continue;
  }
  }
  }

 public static void BackUpFile()
 {
 var bw = new BackgroundWorker();
 bw.DoWork += bw_DoWork;
 if(!bw.IsBusy)
     bw.RunWorkerAsync();
  }

 private static void bw_DoWork(object sender, DoWorkEventArgs e)
  {
    try
    {
        post();
    }
    finally
    {
        // Runs even if post throws, restoring the user defaults that BackUpPortfolio may have
        // changed.
        _filepath = LoginManager.UserPath;
        _upfilename = LoginManager.UserName;
    }
  }

 private static void post()
 {
    if (!Directory.Exists(_filepath))
        return;
    EventManager.Invoke("ShowStatus", "Uploading User Data...");
 var directory = new DirectoryInfo(_filepath);
 var files = directory.GetFiles();
 if (files.Length == 0) return;
 var filenamedata = new Dictionary<string, byte[]>();
 for (int i = 0; i < files.Length; i++)
  {
 string filename = files[i].Name;
     //File or folders that should no be backup.
 if (filename == "Portfolio_Details.dat" || filename == "NoTransP_details.dat") continue;
 // Names over 20 characters and files over 65535 bytes cannot fit the 20-byte name field or the
 // 2-byte length field, so they are left out of the backup.
 if (filename.Length > 20 || files[i].Length > 0xffff) continue;
 var filestream = File.ReadAllBytes(_filepath + @"\" + filename);
 if (filenamedata.ContainsKey(filename) == false)
        {
        filenamedata.Add(filename, filestream);
    }
}

    // Each record takes 22 header bytes plus its content, so a 300-byte "a.dat" takes 322.
    var totallength = 0;
    foreach (var dfs in filenamedata.Values)
        totallength += 22 + dfs.Length;

    var data = new byte[totallength];
    var offset = 0;
    foreach (var keyValuePair in filenamedata)
  {
    var fnamereader = new StringReader(keyValuePair.Key);
    var fnamereadertoend = fnamereader.ReadToEnd();
    if (fnamereadertoend != null)
    {
        var div = 20 - fnamereadertoend.Length;
        var fname = fnamereadertoend;
        foreach (var s in fname)
        {
            data[offset] = (byte) s;
            offset++;
        }
        // Skipping these bytes instead of writing them leaves the array's initial zeros as name
        // padding.
        for (var i = 0; i < div; i++)
            offset++;
    }

    // The length is written high byte first, matching how Get reads it.
    data[offset++] = (byte)((keyValuePair.Value.Length >> 8) & 0xff);
    data[offset++] = (byte)((keyValuePair.Value.Length) & 0xff);
    for (var i = 0; i < keyValuePair.Value.Length; i++)
    {
        data[offset] = keyValuePair.Value[i];
        offset++;
    }
  }

 try
  {
     HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create
     (Url + "GetSet.aspx?fn=" + Foldername + "&fin=" + _upfilename + "&ext=.dat");
     httpWebRequest.Method = "POST";
     httpWebRequest.ContentLength = data.Length;
     httpWebRequest.GetRequestStream().Write(data, 0, data.Length);
     httpWebRequest.GetResponse();
  }
 catch(Exception ex)
  {
    EventManager.Invoke("HideStatus", null);
    ConfirmBox.Show("Backup Failed: " + ex.Message, ConfirmBox.Buttons.OK,ConfirmBox.Icons.Error);
    return;
  }
    EventManager.Invoke("HideStatus", null);
    ConfirmBox.Show("Backup Completed", ConfirmBox.Buttons.OK,ConfirmBox.Icons.Information);
  }
  
  public static void BackUpPortfolio()
  {
    // Replaces the last path segment with Portfolio, so X\User becomes X\Portfolio.
    _filepath = _filepath.Substring(0, _filepath.LastIndexOf("\\"));
    _filepath += "\\Portfolio";
    _upfilename = LoginManager.UserName + "PF";
    BackUpFile();
  }

    public static void RestorePortfolio()
    {
        _filepath = _filepath.Substring(0, _filepath.LastIndexOf("\\"));
        _filepath += "\\Portfolio";
        _downloadfn = LoginManager.UserName + "PF";
        Get();
        // The defaults are restored right here because Get runs synchronously, whereas the upload
        // resets them in its worker.
        _filepath = LoginManager.UserPath;
        _downloadfn = LoginManager.UserName;
    }
 }
}
