using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;

namespace mrProjetReadOnly
{
    /// <summary>
    /// A project as the list of projects knows it before it is loaded: its name and its folder
    /// ("MySystem", ending with a backslash), from which the other folders are derived.
    /// </summary>
    [TUnitName("mrProjetReadOnly")]
    public partial class TmrProjetReadOnly : mrComponent.TmrComponent
    {
        protected internal string FCheminMySystem;

        public TmrProjetReadOnly(Component aOwner, string aNom, string aCheminMySystem)
            : base(aOwner, null, aNom)
        {
            SetCheminMySystem(aCheminMySystem);
        }

        static TmrProjetReadOnly()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrProjetReadOnly.Units.mrProjetReadOnly).TypeHandle);
        }

        protected internal virtual void SetCheminMySystem(string Value)
        {
            FCheminMySystem = SysUtils.IncludeTrailingPathDelimiter(Value ?? "");
        }

        /// <summary>The project's folder, ending with a backslash.</summary>
        [Browsable(true)]
        public string CheminMySystem
        {
            get { return FCheminMySystem; }
            set { SetCheminMySystem(value); }
        }

        /// <summary>The folder of the reportings of the project whose folder is aCheminMySystem.</summary>
        public static string ClassCheminReporting(ProjetReadOnlyFactory Self, string aCheminMySystem)
        {
            string Result = SysUtils.IncludeTrailingPathDelimiter(aCheminMySystem ?? "") + "Reporting\\";
            return Result;
        }

        public string CheminReporting()
        {
            return ClassCheminReporting(ProjetReadOnlyFactory.Instance, FCheminMySystem);
        }

        /// <summary>Whether the project's folder is a working copy under version control (.svn).</summary>
        [Browsable(false)]
        public bool IsSVN
        {
            get { return System.IO.Directory.Exists(FCheminMySystem + ".svn"); }
        }

        /// <summary>
        /// Takes the project's name from its folder when it has none: the last folder of the path.
        /// </summary>
        public void RetrouverNom()
        {
            if (!string.IsNullOrEmpty(FNom))
                return;
            string Chemin = SysUtils.ExcludeTrailingPathDelimiter(FCheminMySystem ?? "");
            int Position = Chemin.LastIndexOfAny(new char[] { '\\', '/' });
            FNom = Position >= 0 ? Chemin.Substring(Position + 1) : Chemin;
        }

        [ComVisible(false)]
        [CLSCompliant(false)]
        public class ProjetReadOnlyFactory : mrComponent.TmrComponent.bun
        {
            public static ProjetReadOnlyFactory Instance;

            public ProjetReadOnlyFactory()
            {
                FInstanceTypeHandle = typeof(TmrProjetReadOnly).TypeHandle;
                FClassParent = mrComponent.TmrComponent.bun.fwh;
            }

            static ProjetReadOnlyFactory()
            {
                Instance = new TmrProjetReadOnly.ProjetReadOnlyFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TmrProjetReadOnly).TypeHandle);
            }
        }
    }
}
