// Stand-in for Windows' regedit.exe, which cannot be had here. It does the one thing
// POS_Manager_v2 asks of it, `regedit /e "file" "HKEY_LOCAL_MACHINE\key"`: it writes the key, its
// subkeys and their values from this machine's registry to the file in the .reg text format.
using System;
using System.IO;
using System.Text;
using Microsoft.Win32;

class regedit
{
    static int Main(string[] args)
    {
        const string Hive = @"HKEY_LOCAL_MACHINE\";
        if (args.Length != 3 || args[0].ToLower() != "/e" || !args[2].StartsWith(Hive))
        {
            Console.Error.WriteLine("usage: regedit /e file HKEY_LOCAL_MACHINE\\key");
            return 2;
        }
        using (RegistryKey key = Registry.LocalMachine.OpenSubKey(args[2].Substring(Hive.Length)))
        {
            if (key == null)
            {
                Console.Error.WriteLine("regedit: no such key: " + args[2]);
                return 1;
            }
            StringBuilder reg = new StringBuilder("Windows Registry Editor Version 5.00\r\n");
            Export(reg, key, args[2]);
            File.WriteAllText(args[1], reg.ToString(), Encoding.Unicode);
        }
        return 0;
    }

    static void Export(StringBuilder reg, RegistryKey key, string path)
    {
        reg.Append("\r\n[").Append(path).Append("]\r\n");
        foreach (string name in key.GetValueNames())
        {
            object value = key.GetValue(name);
            reg.Append(name == "" ? "@" : Quote(name)).Append('=');
            reg.Append(value is int ? "dword:" + ((int)value).ToString("x8") : Quote(value.ToString())).Append("\r\n");
        }
        foreach (string name in key.GetSubKeyNames())
        {
            using (RegistryKey sub = key.OpenSubKey(name))
            {
                Export(reg, sub, path + @"\" + name);
            }
        }
    }

    static string Quote(string text)
    {
        return "\"" + text.Replace(@"\", @"\\").Replace("\"", "\\\"") + "\"";
    }
}
