/*
 * Reads and writes key-value settings in Windows INI files through the kernel32 profile-string
 * functions. One write overload takes an explicit file path, while the other write and the read
 * derive the path from the running executable by swapping its extension for ".ini" in the startup
 * folder.
 */
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Common
{
    static public class INI
    {
        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string section, string key, string val,
            string filePath);
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal,
            int size, string filePath);

        static public void WriteValue(string path, string Section, string Key, string Value)
        {
            WritePrivateProfileString(Section, Key, Value, path);
        }
        static public void WriteValue(string Section, string Key, string Value)
        {
            string fileName = Path.Combine(Application.StartupPath, Path.GetFileName(Application.ExecutablePath));
            // Cuts off as many characters as the extension is long, so "C:\App\tool.exe" loses
            // ".exe" (4 characters) and becomes "C:\App\tool.ini".
            fileName = fileName.Substring(0, fileName.Length - Path.GetExtension(Application.ExecutablePath).Length);
            fileName += ".ini";
            WritePrivateProfileString(Section, Key, Value, fileName);
        }
        static public string ReadValue(string Section, string Key)
        {
            string fileName = Path.Combine(Application.StartupPath, Path.GetFileName(Application.ExecutablePath));
            fileName = fileName.Substring(0, fileName.Length - Path.GetExtension(Application.ExecutablePath).Length);
            fileName += ".ini";
            StringBuilder temp = new StringBuilder(255);
            // A missing key yields the empty default, and the 255-character buffer truncates
            // longer values.
            GetPrivateProfileString(Section, Key, "", temp, 255, fileName);
            return temp.ToString();
        }
    }
}
