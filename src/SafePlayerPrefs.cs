using System.Security.Cryptography;
using System.Text;
using UnityEngine;

/// <summary>
/// Guards the listed PlayerPrefs keys with a checksum of their values, kept under name.
/// </summary>
public class SafePlayerPrefs {

    /// <summary>
    /// With save set, stores the checksum and writes PlayerPrefs to disk.
    /// </summary>
    public SafePlayerPrefs(string name, bool save, string[] keys)
    {
        if (save)
        {
            string values = string.Empty;
            for (int i = 0; i < keys.Length; i++)
            {
                values += keys[i] + "=" + PlayerPrefs.GetString(keys[i]) + ";";
            }
            PlayerPrefs.SetString(name, System.Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(values))));
            PlayerPrefs.Save();
        }
    }
}
