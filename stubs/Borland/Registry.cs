// Stand-in for the Delphi for .NET unit Borland.Vcl.Registry: TRegistry over Microsoft.Win32.Registry
// (which Mono keeps under the user's profile on Linux).
using System;
using Microsoft.Win32;
using Borland.Delphi;

namespace Borland.Vcl
{
    /// <summary>Delphi TRegistry: a root key, one open key under it, and its values.</summary>
    public class TRegistry : IDisposable
    {
        private uint FRootKey = Units.Windows.HKEY_CURRENT_USER;
        private uint FAccess;
        private RegistryKey FCurrentKey;
        private string FCurrentPath = "";

        public TRegistry() : this(Units.Windows.KEY_ALL_ACCESS) { }
        public TRegistry(uint AAccess) { FAccess = AAccess; }

        public uint Access { get { return FAccess; } set { FAccess = value; } }
        public string CurrentPath { get { return FCurrentPath; } }
        public RegistryKey CurrentKey { get { return FCurrentKey; } }

        public uint RootKey
        {
            get { return FRootKey; }
            set
            {
                if (FRootKey == value) return;
                CloseKey();
                FRootKey = value;
            }
        }

        private RegistryKey Root()
        {
            switch (FRootKey)
            {
                case Units.Windows.HKEY_CLASSES_ROOT: return Registry.ClassesRoot;
                case Units.Windows.HKEY_LOCAL_MACHINE: return Registry.LocalMachine;
                case Units.Windows.HKEY_USERS: return Registry.Users;
                // Roots other than classes root, local machine and users, such as
                // HKEY_CURRENT_CONFIG, fall back to the current user's hive here. Delphi's
                // TRegistry uses whatever root key handle it is given.
                default: return Registry.CurrentUser;
            }
        }

        /// <summary>Key relative to the open key, or to the root when it starts with a backslash (or nothing is open).</summary>
        private string FullPath(string Key)
        {
            Key = Key ?? "";
            bool relative = !Key.StartsWith("\\") && FCurrentKey != null;
            Key = Key.Trim('\\');
            if (relative && FCurrentPath != "") return Key == "" ? FCurrentPath : FCurrentPath + "\\" + Key;
            return Key;
        }

        /// <summary>
        /// This only decides whether keys open writable or read-only. Delphi's TRegistry passes the
        /// whole access mask to the registry when it opens or creates a key.
        /// </summary>
        private bool CanWrite { get { return (FAccess & Units.Windows.KEY_WRITE & ~Units.Windows.KEY_READ) != 0; } }

        private bool Open(string Key, bool CanCreate, bool Writable)
        {
            string path = FullPath(Key);
            RegistryKey key;
            try
            {
                key = path == "" ? Root() : Root().OpenSubKey(path, Writable);
                if (key == null && CanCreate) key = Root().CreateSubKey(path);
            }
            catch (Exception) { key = null; }
            if (key == null) return false;
            CloseKey();
            FCurrentKey = key;
            FCurrentPath = path;
            return true;
        }

        public bool OpenKey(string Key, bool CanCreate) { return Open(Key, CanCreate, CanWrite); }
        public bool OpenKeyReadOnly(string Key) { return Open(Key, false, false); }

        public void CloseKey()
        {
            if (FCurrentKey != null && FCurrentKey != Root()) FCurrentKey.Close();
            FCurrentKey = null;
            FCurrentPath = "";
        }

        public bool KeyExists(string Key)
        {
            try
            {
                using (RegistryKey k = Root().OpenSubKey(FullPath(Key), false)) return k != null;
            }
            catch (Exception) { return false; }
        }

        public bool CreateKey(string Key)
        {
            try { Root().CreateSubKey(FullPath(Key)).Close(); return true; }
            catch (Exception) { return false; }
        }

        public bool DeleteKey(string Key)
        {
            try { Root().DeleteSubKeyTree(FullPath(Key), false); return true; }
            catch (Exception) { return false; }
        }

        private RegistryKey Current()
        {
            if (FCurrentKey == null) FCurrentKey = Root();
            return FCurrentKey;
        }

        public bool ValueExists(string Name)
        {
            return Array.IndexOf(Current().GetValueNames(), Name ?? "") >= 0;
        }

        public bool DeleteValue(string Name)
        {
            if (!ValueExists(Name)) return false;
            Current().DeleteValue(Name ?? "");
            return true;
        }

        public void GetValueNames(TStrings Strings)
        {
            Strings.Clear();
            foreach (string n in Current().GetValueNames()) Strings.Add(n);
        }

        public void GetKeyNames(TStrings Strings)
        {
            Strings.Clear();
            foreach (string n in Current().GetSubKeyNames()) Strings.Add(n);
        }

        private object GetData(string Name, RegistryValueKind Kind)
        {
            object v = ValueExists(Name) ? Current().GetValue(Name ?? "", null, RegistryValueOptions.DoNotExpandEnvironmentNames) : null;
            // A missing value, or a value of another kind, raises EConvertError here, where
            // Delphi's TRegistry raises ERegistryException.
            if (v == null || Current().GetValueKind(Name ?? "") != Kind)
                throw new EConvertError(string.Format("Invalid data type for '{0}'", Name));
            return v;
        }

        /// <summary>The string value Name, or "" when there is none.</summary>
        public string ReadString(string Name)
        {
            if (!ValueExists(Name)) return "";
            RegistryValueKind kind = Current().GetValueKind(Name ?? "");
            if (kind != RegistryValueKind.String && kind != RegistryValueKind.ExpandString)
                throw new EConvertError(string.Format("Invalid data type for '{0}'", Name));
            return (string)Current().GetValue(Name ?? "", "", RegistryValueOptions.DoNotExpandEnvironmentNames);
        }

        public void WriteString(string Name, string Value) { Current().SetValue(Name ?? "", Value ?? "", RegistryValueKind.String); }

        public int ReadInteger(string Name) { return Convert.ToInt32(GetData(Name, RegistryValueKind.DWord)); }
        public void WriteInteger(string Name, int Value) { Current().SetValue(Name ?? "", Value, RegistryValueKind.DWord); }

        public bool ReadBool(string Name) { return ReadInteger(Name) != 0; }
        public void WriteBool(string Name, bool Value) { WriteInteger(Name, Value ? 1 : 0); }

        /// <summary>A date stored as the 8 bytes of its TDateTime value.</summary>
        public TDateTime ReadDate(string Name)
        {
            byte[] b = (byte[])GetData(Name, RegistryValueKind.Binary);
            if (b.Length != 8) throw new EConvertError(string.Format("Invalid data type for '{0}'", Name));
            return new TDateTime(BitConverter.ToDouble(b, 0));
        }

        public void WriteDate(string Name, TDateTime Value) { Current().SetValue(Name ?? "", BitConverter.GetBytes((double)Value), RegistryValueKind.Binary); }
        public TDateTime ReadDateTime(string Name) { return ReadDate(Name); }
        public void WriteDateTime(string Name, TDateTime Value) { WriteDate(Name, Value); }

        public void Dispose() { CloseKey(); }
        public void Free() { Dispose(); }
    }
}

namespace Borland.Vcl.Units
{
    /// <summary>Unit class of Registry (named as a resource owner only).</summary>
    public static class Registry
    {
    }
}
