/*
 * Keeps a set of translation components in two parallel lists and moves them to and from one
 * binary stream or file. Index i of Owners holds the owner class name of component i in siList, or
 * "" when the component has no owner, and every add, remove and move keeps the two lists in step.
 * SaveToStream writes, in order, a header, the component count, the fixed-language text, an entry
 * table of owner names with 4-byte offsets, the serialized components and a comments file name.
 * ReadStreamContent loads the whole stream back into the lists. LoadFromStream instead finds the
 * one entry whose owner name matches and copies its string lists into an existing component.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using DelphiSystem = Borland.Delphi.Units.System;

namespace raltaLia
{
    [TUnitName("raltaLia")]
    public partial class TSIBFileManager : System.MarshalByRefObject, System.IDisposable, IPersistent
    {
        /// <summary>
        /// Runs the unit's class constructor before any member of this type is used, so the unit's
        /// initialization is done first.
        /// </summary>
        static TSIBFileManager()
        {
            RuntimeHelpers.RunClassConstructor(typeof(raltaLia.Units.raltaLia).TypeHandle);
        }

        /// <summary>
        /// These four accessors index Owners and siList directly, so an index out of range fails
        /// inside the list classes; the indexer and get_OwnerNames/set_OwnerNames route through
        /// them.
        /// </summary>
        internal string GetOwnerNames(int Index)
        {
            string name = Owners.get_Strings(Index);
            return name;
        }

        internal TsiCustomLang GetsiComponents(int Index)
        {
            TsiCustomLang comp = siList.get_Items(Index) as TsiCustomLang;
            return comp;
        }

        internal void SetOwnerNames(int Index, [In] string Value)
        {
            Owners.set_Strings(Index, Value);
        }

        internal void SetsiComponents(int Index, [In] TsiCustomLang Value)
        {
            siList.set_Items(Index, Value);
        }

        internal int GetCompCount()
        {
            int count = siList.Count;
            return count;
        }

        /// <summary>
        /// Replaces the list reference without copying; the sorted, duplicate-ignoring list made in
        /// the constructor is dropped, and Dispose frees whichever list is stored here.
        /// </summary>
        internal void SetFixedLanguages([In] TStrings Value)
        {
            FFixedLanguages = Value;
        }

        /// <summary>
        /// Frees only components that have no owner, because an owned component is freed by its
        /// owner; then it empties the list of references either way.
        /// </summary>
        protected internal void ClearList()
        {
            int index;
            for (index = 0; index < siList.Count; index++)
            {
                if (TComponentHelper.get_Owner(siList.get_Items(index) as Component) == null)
                {
                    TObjectHelper.Free(siList.get_Items(index) as Component);
                }
            }

            siList.Clear();
        }

        /// <summary>
        /// Measures a component by serializing it into a scratch memory stream and returning that
        /// stream's size in bytes; the stream is freed even if WriteComponent throws.
        /// </summary>
        protected internal uint GetComponentSize([In] int Index)
        {
            TMemoryStream stream = new TMemoryStream();

            try
            {
                stream.WriteComponent(siList.get_Items(Index) as TsiCustomLang);
                return (uint)stream.Size;
            }
            finally
            {
                stream.Free();
            }
        }

        /// <summary>
        /// Rebuilds the manager from a stream in the layout SaveToStream writes, reading from
        /// position 0 whatever the stream's current position is.
        /// </summary>
        protected internal void ReadStreamContent(TStream AStream)
        {
            // Clears first so that Owners and siList are appended from empty and their indexes
            // match the entry order in the stream.
            Clear();
            uint nextPosition;
            int index;
            TsiCustomLang comp;
            ushort compCount = 0, len = 0;
            uint compOffset = 0;
            AnsiString text;
            text.Data = null;
            AStream.Position = 0;
            byte[] buffer = null;
            AnsiChar ch = default(AnsiChar);

            // Collects header bytes one at a time, including the terminating zero byte, and stops
            // at that zero or when fewer than two bytes remain, so a stream with no terminator
            // ends up with a header that fails the comparison below.
            while (AStream.Position < AStream.Size - 2)
            {
                AStream.Read(ref ch, 1);
                text.Data = DelphiSystem.AnsiConcat(text.Data, DelphiSystem.AnsiFromChar(ch));

                if ((byte)ch == 0)
                {
                    break;
                }
            }

            // The stored header keeps its trailing zero byte, so the bytes read must match it
            // exactly, terminator included.
            if (DelphiSystem.AnsiCompare(text.Data, FSibHeader.Data) != 0)
            {
                throw new System.Exception("Unrecognized stream format!");
            }

            // Two 16-bit values follow the header: the number of entries and the byte length of
            // the fixed-language text.
            AStream.Read(ref compCount, 2);
            AStream.Read(ref len, 2);

            if (len > 0)
            {
                System.Array.Resize<byte>(ref buffer, len);
                AStream.Read(ref buffer, len);
                text.Data = DelphiSystem.ToAnsiText(DelphiSystem.StringOf(buffer));
                // Setting Text splits the block into lines; with the list created in the
                // constructor the lines come back sorted and with duplicates dropped.
                FFixedLanguages.Text = DelphiSystem.FromAnsiText(text.Data);
            }
            else
            {
                FFixedLanguages.Clear();
            }

            // Zero marks "no saved position yet", so the first entry is read right after the
            // fixed-language text.
            nextPosition = 0;

            for (index = 1; index <= compCount; index++)
            {
                text.Data = null;

                // Each later entry begins where the previous entry's offset field ended, because
                // reading a component body moved the stream elsewhere.
                if (nextPosition != 0)
                {
                    AStream.Position = nextPosition;
                }

                AStream.Read(ref len, 2);
                System.Array.Resize<byte>(ref buffer, len);
                AStream.Read(ref buffer, len);
                text.Data = DelphiSystem.ToAnsiText(DelphiSystem.StringOf(buffer));
                Owners.Add(DelphiSystem.FromAnsiText(text.Data));

                // Reads the component's absolute offset, remembers where the entry table
                // continues, then jumps to the component body.
                AStream.Read(ref compOffset, 4);
                nextPosition = (uint)AStream.Position;
                AStream.Position = compOffset;
                // Passing null makes ReadComponent create the instance itself; the new component
                // has no owner and is freed by ClearList.
                comp = AStream.ReadComponent((Component)null) as TsiCustomLang;
                siList.Add(comp);

                // After the last component the stream sits at the end of the last body, which is
                // where SaveToStream put the comments name; a stream that ends there leaves
                // CommentsFileName unchanged.
                if (index == compCount)
                {
                    if (AStream.Position < AStream.Size)
                    {
                        AStream.Read(ref len, 2);
                    }
                    else
                    {
                        len = 0;
                    }

                    if (len > 0)
                    {
                        System.Array.Resize<byte>(ref buffer, len);
                        AStream.Read(ref buffer, (int)len);
                        CommentsFileName = DelphiSystem.StringOf(buffer);
                    }
                }
            }
        }

        /// <summary>
        /// Opens the file read-only and denies writers while it is parsed; the stream is freed even
        /// when parsing throws.
        /// </summary>
        protected internal void ReadFileContent([In] string FileName)
        {
            TFileStream AStream = new TFileStream(FileName, (ushort)(SysUtils.fmOpenRead | SysUtils.fmShareDenyWrite));

            try
            {
                ReadStreamContent(AStream);
            }
            finally
            {
                AStream.Free();
            }
        }

        /// <summary>
        /// Copies header, fixed languages, owner names and comments name onto another manager, and
        /// copies every component by value; a target of any other type is left untouched.
        /// </summary>
        protected internal virtual void AssignTo(MarshalByRefObject Dest)
        {
            if (Dest is TSIBFileManager)
            {
                TSIBFileManager target = (TSIBFileManager)Dest;
                TMemoryStream stream = new TMemoryStream();
                try
                {
                    target.FSibHeader = FSibHeader;
                    target.FFixedLanguages.Assign(FFixedLanguages);
                    ((TStrings)target.Owners).Assign(Owners);
                    target.CommentsFileName = CommentsFileName;
                    // Clears the target's component list after Owners was assigned, so its list is
                    // rebuilt in the same order as the copied names.
                    target.ClearList();

                    int index;
                    TsiCustomLang copy;
                    for (index = 0; index < siList.Count; index++)
                    {
                        // Each component is written to the scratch stream, rewound and read back
                        // as a new instance, giving the target its own unowned copy.
                        stream.WriteComponent(siList.get_Items(index) as TsiCustomLang);
                        stream.Position = 0;
                        copy = stream.ReadComponent((Component)null) as TsiCustomLang;
                        target.siList.Add(copy);
                        // Emptying the scratch stream keeps each read from seeing the previous
                        // component's bytes.
                        stream.Clear();
                    }
                }
                finally
                {
                    stream.Free();
                }
            }
        }

        /// <summary>
        /// The interface members here forward to the virtual methods, so overrides are reached
        /// through IPersistent as well.
        /// </summary>
        void IPersistent.AssignTo(MarshalByRefObject Dest)
        {
            AssignTo(Dest);
        }

        [Browsable(false)]
        public int CompCount
        {
            get
            {
                int count = GetCompCount();
                return count;
            }
        }

        /// <summary>
        /// The indexer is exposed under the name siComponents and reads or replaces one entry of
        /// siList without touching Owners.
        /// </summary>
        [IndexerName("siComponents"), Browsable(false)]
        public TsiCustomLang this[int Index]
        {
            get
            {
                TsiCustomLang comp = GetsiComponents(Index);
                return comp;
            }

            set
            {
                SetsiComponents(Index, value);
            }
        }

        [SpecialName]
        public string get_OwnerNames(int Index)
        {
            string name = GetOwnerNames(Index);
            return name;
        }

        [SpecialName]
        public void set_OwnerNames(int Index, [In] string Value)
        {
            SetOwnerNames(Index, Value);
        }

        /// <summary>
        /// The header has no setter; it is set in the constructor and copied only by AssignTo.
        /// </summary>
        [Browsable(false)]
        public AnsiString SIBHeader
        {
            get
            {
                AnsiString header = FSibHeader;
                return header;
            }
        }

        [Browsable(false)]
        public TStrings FixedLanguages
        {
            get
            {
                TStrings languages = FFixedLanguages;
                return languages;
            }

            set
            {
                SetFixedLanguages(value);
            }
        }

        /// <summary>
        /// Empties both parallel lists together, freeing unowned components through ClearList.
        /// </summary>
        public void Clear()
        {
            Owners.Clear();
            ClearList();
        }

        /// <summary>
        /// Removes one entry from both lists at the same index, freeing the component first only
        /// when it has no owner.
        /// </summary>
        public void Remove([In] int Index)
        {
            if (TComponentHelper.get_Owner(siList.get_Items(Index) as TsiCustomLang) == null)
            {
                (siList.get_Items(Index) as TsiCustomLang).Free();
            }

            siList.Delete(Index);
            Owners.Delete(Index);
        }

        /// <summary>
        /// Unowned components are always appended with an empty owner name; owned ones are keyed by
        /// their owner's class name.
        /// </summary>
        public int Add([In] TsiCustomLang AComp)
        {
            int ownerIndex, result;

            if (TComponentHelper.get_Owner(AComp) == null)
            {
                siList.Add(AComp);
                Owners.Add("");
                result = siList.Count - 1;
            }
            else
            {
                // For an owned component, an entry whose name equals the owner's class name is
                // looked up; if none exists the component is appended with that name.
                ownerIndex = Owners.IndexOf(TObjectHelper.ClassName(DelphiSystem.ClassOf(TComponentHelper.get_Owner(AComp))));
                if (ownerIndex < 0)
                {
                    siList.Add(AComp);
                    Owners.Add(TObjectHelper.ClassName(DelphiSystem.ClassOf(TComponentHelper.get_Owner(AComp))));
                }
                else
                {
                    // An existing entry for that owner class has its old component freed and is
                    // overwritten in place, so each owner class has at most one entry.
                    if (siList.get_Items(ownerIndex) != null)
                    {
                        TObjectHelper.Free(siList.get_Items(ownerIndex) as Component);
                    }

                    siList.set_Items(ownerIndex, AComp);
                }

                result = siList.Count - 1;
            }

            return result;
        }

        /// <summary>
        /// Moves the same index in both lists so owner names stay paired with their components.
        /// </summary>
        public void Move([In] int FromIndex, [In] int ToIndex)
        {
            siList.Move(FromIndex, ToIndex);
            ((TStrings)Owners).Move(FromIndex, ToIndex);
        }

        /// <summary>
        /// Creates empty lists and sets the header bytes; the fixed-language list is sorted and
        /// ignores duplicates.
        /// </summary>
        public TSIBFileManager()
        {
            TPersistentHelper.Create(this);
            Owners = new TStringList();
            siList = new TList();
            FFixedLanguages = new TStringList();
            ((TStringList)FFixedLanguages).Sorted = true;
            ((TStringList)FFixedLanguages).Duplicates = TDuplicates.dupIgnore;
            // The header bytes include a final zero byte, which is what both stream readers scan
            // up to.
            FSibHeader.Data = System.Text.Encoding.ASCII.GetBytes("SIB file: TsiLang binary translation data\0");
            CommentsFileName = "";
        }

        /// <summary>
        /// Named-file constructor: it reads the file only when it exists, otherwise the manager
        /// stays empty as the plain constructor left it.
        /// </summary>
        [TIdentifier("CreateByName")]
        public TSIBFileManager([In] string AFileName, [In] [DefaultParameterValue(default(DefaultFlag))] DefaultFlag Flag) :
            this()
        {
            if (SysUtils.FileExists(AFileName))
            {
                ReadFileContent(AFileName);
            }
        }

        /// <summary>
        /// The Disposed_ flag makes a second call do nothing, so the lists are freed only once.
        /// </summary>
        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                ClearList();
                siList.Free();
                ((TStrings)Owners).Free();
                FFixedLanguages.Free();
                Disposed_ = true;
            }
        }

        /// <summary>
        /// Writes the header and count, then the entry table with a 4-byte zero placeholder per
        /// component, then the component bodies, then patches each placeholder with its body's
        /// offset.
        /// </summary>
        public void SaveToStream(TStream AStream)
        {
            int index;
            ushort len;
            uint placeholder;
            AnsiString text = default(AnsiString);
            byte[] bytes;
            uint[] ownerOffsets = null;
            uint[] compOffsets = null;
            TsiLangDispatcher dispatcher;
            long endPosition;

            // One slot per component: where each placeholder sits and where each body starts.
            System.Array.Resize<uint>(ref ownerOffsets, CompCount);
            System.Array.Resize<uint>(ref compOffsets, CompCount);

            bytes = DelphiSystem.BytesOf(FSibHeader);
            AStream.Write(bytes, FSibHeader.Data != null ? FSibHeader.Data.Length : 0);

            // The count and all lengths are stored as 16-bit values.
            len = (ushort)CompCount;
            AStream.Write(len, 2);

            string fixedText = FFixedLanguages.Text;
            // The stored length is the character count of the fixed-language text, written from
            // its first ANSI character.
            len = (ushort)(fixedText != null ? fixedText.Length : 0);
            AStream.Write(len, 2);
            text.Data = DelphiSystem.ToAnsiText(FFixedLanguages.Text);
            if (len > 0)
            {
                AStream.Write((AnsiChar)text.Data[0], len);
            }

            // Each entry is a 16-bit name length, the name bytes if the name is not empty, and a
            // placeholder.
            for (index = 0; index < siList.Count; index++)
            {
                text.Data = DelphiSystem.ToAnsiText(get_OwnerNames(index));
                len = (ushort)(text.Data != null ? text.Data.Length : 0);
                AStream.Write(len, 2);

                if (DelphiSystem.StringCompare(DelphiSystem.FromAnsiText(text.Data), "") != 0)
                {
                    bytes = DelphiSystem.BytesOf(text);
                    AStream.Write(bytes, len);
                }

                // For example, if the entry's placeholder begins at position 120, ownerOffsets
                // holds 120 and four zero bytes are written there.
                ownerOffsets[index] = (uint)AStream.Position;
                placeholder = 0;
                AStream.Write(placeholder, 4);
            }

            // Bodies follow the table in list order, so the last body ends where the comments name
            // begins, which ReadStreamContent relies on.
            for (index = 0; index < siList.Count; index++)
            {
                compOffsets[index] = (uint)AStream.Position;
                // The dispatcher reference is cleared while the component is written and put back
                // afterwards, so it is not saved with the component.
                dispatcher = (siList.get_Items(index) as TsiCustomLang).FLangDispatcher;
                (siList.get_Items(index) as TsiCustomLang).FLangDispatcher = null;
                AStream.WriteComponent(siList.get_Items(index) as TsiCustomLang);
                (siList.get_Items(index) as TsiCustomLang).FLangDispatcher = dispatcher;
            }

            // The end of the bodies is saved because patching moves the stream back into the
            // table.
            endPosition = AStream.Position;

            // Each placeholder is overwritten with its body offset; continuing the example, the
            // four bytes at 120 become the body's start position.
            for (index = 0; index < siList.Count; index++)
            {
                AStream.Position = ownerOffsets[index];
                AStream.Write(compOffsets[index], 4);
            }

            // Returning to the end puts the comments name after the bodies instead of over the
            // table.
            AStream.Position = endPosition;

            string commentsName = CommentsFileName;
            // The length is the character count doubled: a 10-character name stores 20 and writes
            // 20 bytes from BytesOf.
            len = (ushort)((commentsName != null ? commentsName.Length : 0) << 1);
            AStream.Write(len, 2);
            bytes = DelphiSystem.BytesOf(CommentsFileName);
            AStream.Write(bytes, (int)len);
        }

        /// <summary>
        /// fmCreate creates the file or truncates an existing one before writing.
        /// </summary>
        public void SaveToFile([In] string AFileName)
        {
            TFileStream AStream = new TFileStream(AFileName, (ushort)Classes.fmCreate);

            try
            {
                SaveToStream(AStream);
            }
            finally
            {
                AStream.Free();
            }
        }

        /// <summary>
        /// Checks the header, then walks the entry table for the first entry whose owner name
        /// equals AOwnerClassName and copies that component's translations into AComp; if none
        /// matches, only FixedLanguages has changed.
        /// </summary>
        public void LoadFromStream([In] TsiCustomLang AComp, [In] string AOwnerClassName, TStream AStream)
        {
            int index;
            TsiCustomLang loaded;
            TStringsType propType;
            TsiExtendedItem item;
            int compIndex;
            ushort compCount = 0, len = 0;
            uint compOffset = 0;
            AnsiString text;
            text.Data = null;
            AStream.Position = 0;
            byte[] buffer = null;
            AnsiChar ch = default(AnsiChar);

            while (AStream.Position < AStream.Size - 2)
            {
                AStream.Read(ref ch, 1);
                text.Data = DelphiSystem.AnsiConcat(text.Data, DelphiSystem.AnsiFromChar(ch));

                if ((byte)ch == 0)
                {
                    break;
                }
            }

            if (DelphiSystem.AnsiCompare(text.Data, FSibHeader.Data) != 0)
            {
                throw new System.Exception("Unrecognized stream format!");
            }

            AStream.Read(ref compCount, 2);
            AStream.Read(ref len, 2);

            TForm tempOwner;
            TStrings source, target;
            DelphiClassRef compClass;
            string compName;

            if (len > 0)
            {
                System.Array.Resize<byte>(ref buffer, len);
                AStream.Read(ref buffer, len);
                text.Data = DelphiSystem.ToAnsiText(DelphiSystem.StringOf(buffer));
                FFixedLanguages.Text = DelphiSystem.FromAnsiText(text.Data);
            }
            else
            {
                FFixedLanguages.Clear();
            }

            // Unlike ReadStreamContent, this walk never jumps to a body unless the name matches,
            // so the table is read straight through.
            for (compIndex = 1; compIndex <= compCount; compIndex++)
            {
                text.Data = null;
                AStream.Read(ref len, 2);
                System.Array.Resize<byte>(ref buffer, len);
                AStream.Read(ref buffer, len);
                text.Data = DelphiSystem.ToAnsiText(DelphiSystem.StringOf(buffer));

                // On a match the entry's offset is read here; on a mismatch it is skipped at the
                // end of the loop body.
                if (DelphiSystem.StringCompare(DelphiSystem.FromAnsiText(text.Data), AOwnerClassName) == 0)
                {
                    AStream.Read(ref compOffset, 4);
                    // The temporary form is owned by AComp and serves as owner for the instance
                    // that receives the stored data.
                    tempOwner = new TForm(AComp);
                    // Looks up a registered class by AComp's class name; if none is registered,
                    // AComp's own class is registered and used.
                    compClass = Classes.GetClass(TsiCustomLang.ClassName(DelphiSystem.ClassOf(AComp) as TsiCustomLang.ComponentFactory));

                    if (compClass == null)
                    {
                        try
                        {
                            Classes.RegisterClass(AComp.ClassType());
                            compClass = AComp.ClassType();
                        }
                        catch (System.Exception E)
                        {
                            // A non-exception object wrapped by the runtime is unwrapped before
                            // being stored as the last error.
                            object wrapped = E is RuntimeWrappedException
                                ? ((RuntimeWrappedException)E).WrappedException
                                : E;
                            DelphiSystem.LastError = wrapped;

                            if (TComponentHelper.get_Owner(AComp) != null)
                            {
                                // The error text names the component as OwnerClass.Name when it
                                // has an owner, otherwise by its name alone.
                                compName = TObjectHelper.ClassName(DelphiSystem.ClassOf(TComponentHelper.get_Owner(AComp))) + "." + AComp.Name;
                            }
                            else
                            {
                                compName = AComp.Name;
                            }

                            // The registration failure is re-raised as a formatted exception
                            // carrying the class name and that component name.
                            throw ExceptionHelper.CreateFmt(DelphiSystem.ClassFromHandle(typeof(System.Exception).TypeHandle),
                                DelphiSystem.LoadResString(typeof(raltaLia.Units.raltaLia), "raltaLia:SUnableToFindClass"),
                                new object[] { TsiCustomLang.ClassName(DelphiSystem.ClassOf(AComp) as TsiCustomLang.ComponentFactory), compName });
                        }
                    }

                    // The instance is created owned by the temporary form, then filled from the
                    // stream at the entry's offset.
                    loaded = TComponentHelper.CreateComponent(compClass, tempOwner) as TsiCustomLang;

                    try
                    {
                        AStream.Position = compOffset;
                        // Both components are flagged as loading from this format for the duration
                        // of the copy; the finally block clears both flags even on failure.
                        loaded.FSIBLoading = true;
                        AComp.FSIBLoading = true;
                        loaded = AStream.ReadComponent(loaded) as TsiCustomLang;
                        // The UTF-8 setting comes from the stored data, while the delimiter of
                        // AComp wins and is pushed onto the loaded copy.
                        AComp.FStoreAsUTF8 = loaded.StoreAsUTF8;

                        if (AComp.LangDelim != loaded.LangDelim)
                        {
                            loaded.LangDelim = AComp.LangDelim;
                        }

                        // Walks every list type from stCaptions up to stCharSets, copying each
                        // list that both components have.
                        propType = TStringsType.stCaptions;
                        do
                        {
                            source = loaded.GetPropListByType(propType);
                            target = AComp.GetPropListByType(propType);

                            if ((target != null) && (source != null))
                            {
                                target.Assign(source);

                                // For list types up to stHints, plus fonts and charsets, the first
                                // line from index 1 that begins with the owner class name and
                                // delimiter moves to the top; with owner TMainForm and delimiter
                                // "|", a match at index 3 goes to index 0, and index 0 is never
                                // examined.
                                if ((propType <= TStringsType.stHints) || (propType == TStringsType.stFonts) || (propType == TStringsType.stCharSets))
                                {
                                    for (index = 1; index < target.Count; index++)
                                    {
                                        if (DelphiSystem.Pos(TObjectHelper.ClassName(DelphiSystem.ClassOf(TComponentHelper.get_Owner(AComp))) + DelphiSystem.CharToString((char)AComp.LangDelim), target.get_Strings(index)) == 1)
                                        {
                                            target.Move(index, 0);
                                            break;
                                        }
                                    }
                                }
                            }

                            // The type is stepped through its byte value; the loop ends after
                            // stCharSets has been handled.
                            propType = (TStringsType)((byte)propType + 1);
                        } while (propType != TStringsType.stCharSets + 1);

                        // Language names and extended translations are copied last; each item's
                        // property type is looked up again on AComp from its identifier.
                        AComp.LangNames = loaded.LangNames;
                        AComp.ExtendedTranslations.Clear();

                        for (index = 0; index < loaded.ExtendedTranslations.Count; index++)
                        {
                            item = AComp.ExtendedTranslations.Add();
                            item.Identifier = loaded.ExtendedTranslations[index].Identifier;
                            item.PropertyType = AComp.GetPropTypeByPath(item.Identifier);
                            item.Values = loaded.ExtendedTranslations[index].Values;
                        }

                        // A completed load clears any error stored by the class lookup above.
                        DelphiSystem.LastError = null;
                    }
                    finally
                    {
                        loaded.FSIBLoading = false;
                        AComp.FSIBLoading = false;
                    }

                    // Only the first matching entry is loaded.
                    break;
                }

                AStream.Read(ref compOffset, 4);
            }
        }

        /// <summary>
        /// Opens the file read-only without blocking other readers or writers, and frees the stream
        /// even if loading throws.
        /// </summary>
        public void LoadFromFile([In] TsiCustomLang AComp, [In] string AOwnerClassName, [In] string AFileName)
        {
            TFileStream AStream = new TFileStream(AFileName, (ushort)(SysUtils.fmOpenRead | SysUtils.fmShareDenyNone));

            try
            {
                LoadFromStream(AComp, AOwnerClassName, AStream);
            }
            finally
            {
                AStream.Free();
            }
        }

        /// <summary>
        /// Clears first, then reads every entry from the file.
        /// </summary>
        public void LoadAllFromFile([In] string AFileName)
        {
            Clear();
            ReadFileContent(AFileName);
        }

        /// <summary>
        /// Loads a single list type: a scratch component of AComp's class is filled from the file
        /// and only that one list is copied into AComp.
        /// </summary>
        public void LoadPropFromFile(TStringsType PropType, [In] string FileName, [In] TsiCustomLang AComp, [In] string AOwnerClassName)
        {
            TsiCustomLang tempComp = TComponentHelper.CreateComponent(AComp.ClassType(), (Component)null) as TsiCustomLang;

            try
            {
                tempComp.FSIBLoading = true;
                // The scratch component is inserted into AComp's owner so the owner class name
                // used when matching lines is the same as for AComp; freeing it in the finally
                // block removes it again.
                TComponentHelper.InsertComponent(TComponentHelper.get_Owner(AComp), tempComp);
                LoadFromFile(tempComp, AOwnerClassName, FileName);
                TStrings source = tempComp.GetPropListByType(PropType);
                TStrings target = AComp.GetPropListByType(PropType);
                if ((target != null) && (source != null))
                {
                    target.Assign(source);
                }
            }
            finally
            {
                tempComp.Free();
            }
        }

        /// <summary>
        /// The persistence members below forward to the shared helper so this class behaves like
        /// other persistent objects.
        /// </summary>
        protected internal virtual void DefineProperties(TFiler Filer)
        {
            TPersistentHelper.DefineProperties(this, Filer);
        }

        void IPersistent.DefineProperties(TFiler Filer)
        {
            DefineProperties(Filer);
        }

        protected internal virtual MarshalByRefObject GetOwner()
        {
            return TPersistentHelper.GetOwner(this);
        }

        MarshalByRefObject IPersistent.GetOwner()
        {
            return GetOwner();
        }

        public virtual void Assign(MarshalByRefObject Source)
        {
            TPersistentHelper.Assign(this, Source);
        }

        public virtual string GetNamePath()
        {
            return TPersistentHelper.GetNamePath(this);
        }

        public virtual IDesignerNotify GetRootDesigner()
        {
            return TPersistentHelper.GetRootDesigner(this);
        }

        /// <summary>
        /// Free goes through the helper, which is expected to reach Dispose.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }

        public DelphiClassRef ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        /// <summary>
        /// These static class methods take an explicit class reference and forward to the shared
        /// helper, so they work on class references as well as instances.
        /// </summary>
        [TMethod(4u)]
        public static string ClassName(FileManagerClassRef Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        [TMethod(4u)]
        public static bool ClassNameIs(FileManagerClassRef Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        [TMethod(4u)]
        public static DelphiClassRef ClassParent(FileManagerClassRef Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        [TMethod(4u)]
        public static Type ClassInfo(FileManagerClassRef Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }

        [TMethod(4u)]
        public static bool InheritsFrom(FileManagerClassRef Self, DelphiClassRef AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        [TMethod(4u)]
        public static MemberInfo MethodAddress(FileManagerClassRef Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        [TMethod(4u)]
        public static string MethodName(FileManagerClassRef Self, MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress([In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        [ComVisible(false), CLSCompliant(false)]
        public partial class FileManagerClassRef : DelphiClassRef
        {
            /// <summary>
            /// Points the class reference at this type so the helper methods know which type it
            /// describes.
            /// </summary>
            public FileManagerClassRef()
            {
                FInstanceTypeHandle = typeof(TSIBFileManager).TypeHandle;
            }

            /// <summary>
            /// Builds the shared class-reference instance, then makes sure the outer type's static
            /// constructor, and so the unit's initialization, has run.
            /// </summary>
            static FileManagerClassRef()
            {
                Instance2 = new FileManagerClassRef();
                RuntimeHelpers.RunClassConstructor(typeof(TSIBFileManager).TypeHandle);
            }

            /// <summary>
            /// The two factory methods map to the two constructors, so creating by class reference
            /// runs the same setup as direct construction.
            /// </summary>
            public virtual object CreateInstance()
            {
                object instance = new TSIBFileManager();
                return instance;
            }

            public virtual object CreateInstanceByName([In] string AFileName, [In] [DefaultParameterValue(default(DefaultFlag))] DefaultFlag Flag)
            {
                object instance = new TSIBFileManager(AFileName, Flag);
                return instance;
            }
        }
    }
}
