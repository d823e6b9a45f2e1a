// Stand-in for the Delphi for .NET unit Borland.Vcl.ShellAPI: ShellExecute over Process.Start.
using System;
using System.Diagnostics;

namespace Borland.Vcl.Units
{
    /// <summary>Unit class of ShellAPI.</summary>
    public static class ShellAPI
    {
        /// <summary>Opens File (a program, document or address) with Parameters in Directory; above 32 when it started.</summary>
        public static int ShellExecute(IntPtr hWnd, string Operation, string File, string Parameters, string Directory, int ShowCmd)
        {
            try
            {
                ProcessStartInfo info = new ProcessStartInfo(File, Parameters ?? "");
                info.UseShellExecute = true;
                if (!string.IsNullOrEmpty(Operation) && !string.Equals(Operation, "open", StringComparison.OrdinalIgnoreCase)) info.Verb = Operation;
                if (!string.IsNullOrEmpty(Directory)) info.WorkingDirectory = Directory;
                Process.Start(info);
                return 33;
            }
            catch (System.ComponentModel.Win32Exception) { return 2; }
            catch (InvalidOperationException) { return 2; }
        }
    }
}
