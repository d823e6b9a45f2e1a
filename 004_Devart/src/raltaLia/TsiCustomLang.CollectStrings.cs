/*
 * Collects the translatable strings of an owner form's components into a delimited string list,
 * with one line per key: the key, the value, then one column per language. CollectStrings picks
 * its walk by string kind. stCollections reads string properties of collection items,
 * stOtherStrings reads every string property of the owner and its components, and the remaining
 * kinds read one named property, TStrings properties (stMultiLines) or fonts. Each value goes
 * through UpdateExisting, then through StoreEntry or inline code that reuses the columns of an
 * entry with the same text or appends a padded new line. Font mode also writes charset lines into
 * FCharSets.
 */
namespace raltaLia
{
    [Borland.Delphi.TUnitNameAttribute("raltaLia")]
    public partial class TsiCustomLang : System.ComponentModel.Component, System.IDisposable, Borland.Vcl.IComponentEvents, Borland.Vcl.IPersistent
    {
        // Every type kind except tkUnknown and tkMethod.
        private const int AllKindsExceptMethod = 261886;
        // Only tkClass.
        private const int ClassKindOnly = 128;
        // csDesigning in the component state.
        private const int DesigningState = 16;
        /// <summary>
        /// Number of entries scanned in CHARSETVALS; CHARSETSTR is read at the same index, so both
        /// tables must have at least this many entries.
        /// </summary>
        private const int CharsetCount = 19;
        /// <summary>
        /// Number of leading HookedProps entries that IsHookedProperty compares against.
        /// </summary>
        private const int HookedPropCount = 3;

        /// <summary>
        /// Static worker taking the component as Self; AStrings receives the lines, and Propty
        /// selects which of the three walks below runs.
        /// </summary>
        private static void CollectStrings([System.Runtime.InteropServices.In] TsiCustomLang Self, Borland.Vcl.TStrings AStrings, TStringsType Propty)
        {
            // Holds the value read for the current property; StoreEntry takes it by ref and
            // replaces it with the full line when it appends a new one.
            string n = null;
            // Any exception ends the walk silently, leaving in AStrings whatever lines were
            // already added.
            try
            {
                // The delimiter is one character, which TextAfterDelimiter and TextBeforeDelimiter
                // rely on when they step over it with index + 1.
                string delim = ((char)Self.FLangDelim).ToString();
                System.ComponentModel.Component owner = Borland.Vcl.TComponentHelper.get_Owner(Self);
                int componentCount = Borland.Vcl.TComponentHelper.get_ComponentCount(owner);

                // Collection mode walks collection-typed properties and a component's "Properties"
                // object, then returns without running the other walks.
                if (Propty == TStringsType.stCollections)
                {
                    for (int f = 0; f < componentCount; f++)
                    {
                        System.ComponentModel.Component component = Borland.Vcl.TComponentHelper.get_Components(owner, f);
                        // Skips other language components, dispatchers and anything excluded by
                        // FDoNotList, by name or as "!ClassName".
                        if (!Self.IsCollectable(component))
                        {
                            continue;
                        }

                        string name = Borland.Vcl.TComponentHelper.get_Name(component);
                        TsiPropInfoList l = new TsiPropInfoList(component, AllKinds());
                        try
                        {
                            for (int i = 0; i < l.Count; i++)
                            {
                                // Only class-typed properties can hold a TCollection; the cast
                                // below filters out other classes.
                                if (Borland.Vcl.TTypeInfoHelper.Kind(Borland.Vcl.TPropInfoHelper.PropType(l[i])) != Borland.Vcl.TTypeKind.tkClass)
                                {
                                    continue;
                                }

                                Borland.Vcl.TCollection collection = raltaLia.Units.raltaLia.siGetObjectProp(component, l[i]) as Borland.Vcl.TCollection;
                                if (collection == null)
                                {
                                    continue;
                                }

                                // When the whole collection property is excluded, its item entries
                                // are dropped by removing keys such as "ListView1" with prefix
                                // "Columns[".
                                if (Self.NotHandledProperty(name, l[i].Name))
                                {
                                    Self.RemoveSmartExcl(AStrings, name, l[i].Name + "[", Propty);
                                    continue;
                                }

                                for (int j = 0; j < collection.Count; j++)
                                {
                                    Borland.Vcl.TCollectionItem x = collection.get_Items(j);
                                    // Builds the item prefix; for component ListView1, property
                                    // Columns and j = 2 it gives "ListView1.Columns[2].".
                                    string itemPath = name + "." + l[i].Name + Borland.Vcl.Units.SysUtils.Format("[%d].", new object[] { j });
                                    TsiPropInfoList c = new TsiPropInfoList(x, AllKinds());
                                    try
                                    {
                                        for (int a = 0; a < c.Count; a++)
                                        {
                                            Borland.Vcl.TTypeKind kind = Borland.Vcl.TTypeInfoHelper.Kind(Borland.Vcl.TPropInfoHelper.PropType(c[a]));
                                            if (IsStringKind(kind))
                                            {
                                                // A property that cannot be read leaves n empty,
                                                // because n is cleared before the read and the
                                                // exception is swallowed.
                                                if (c[a] == null)
                                                {
                                                    continue;
                                                }

                                                if (Self.NotHandledProperty(name, c[a].Name))
                                                {
                                                    Self.RemoveSmartExcl(AStrings, Borland.Vcl.Units.SysUtils.Format("%s.%s[%d]", new object[] { name, l[i].Name, j }), c[a].Name, Propty);
                                                    continue;
                                                }

                                                n = "";
                                                try
                                                {
                                                    n = Self.siGetStrprop(x, c[a]);
                                                }
                                                catch (System.Exception)
                                                {
                                                }

                                                string p = itemPath + c[a].Name;
                                                // The key doubles as the search prefix, so a stored
                                                // "ListView1.Columns[2].Caption" entry is found and
                                                // kept instead of being duplicated.
                                                Self.StoreEntry(AStrings, p, p, ref n, false);
                                            }
                                            else if (kind == Borland.Vcl.TTypeKind.tkClass)
                                            {
                                                // Class-typed item properties are followed one level
                                                // deeper, either as TStrings or as objects with
                                                // their own string properties.
                                                object @as = raltaLia.Units.raltaLia.siGetObjectProp(x, c[a]) as System.MarshalByRefObject;
                                                if (@as == null)
                                                {
                                                    continue;
                                                }

                                                // Components owned by the same form are skipped
                                                // here, because the outer loop collects them as
                                                // components in their own right.
                                                if (@as is System.ComponentModel.Component && object.Equals(Borland.Vcl.TComponentHelper.get_Owner(@as as System.ComponentModel.Component), owner))
                                                {
                                                    continue;
                                                }

                                                if (Self.NotHandledProperty(name, c[a].Name))
                                                {
                                                    continue;
                                                }

                                                if (@as is Borland.Vcl.TStrings)
                                                {
                                                    n = (@as as Borland.Vcl.TStrings).Text;
                                                    string p = itemPath + c[a].Name;
                                                    // TStrings.Text ends in a line break, so the flag
                                                    // lets a stored value that differs only by a
                                                    // trailing CRLF count as unchanged.
                                                    Self.StoreEntry(AStrings, p, p, ref n, true);
                                                }
                                                else
                                                {
                                                    // Lists only the string-kind properties of the
                                                    // nested object; each is keyed as item path, object
                                                    // property, then string property.
                                                    TsiPropInfoList m = new TsiPropInfoList(@as, StringKinds());
                                                    try
                                                    {
                                                        for (int b = 0; b < m.Count; b++)
                                                        {
                                                            if (m[b] == null)
                                                            {
                                                                continue;
                                                            }

                                                            if (Self.NotHandledProperty(name, m[b].Name))
                                                            {
                                                                Self.RemoveSmartExcl(AStrings, Borland.Vcl.Units.SysUtils.Format("%s.%s[%d].%s", new object[] { name, l[i].Name, j, c[a].Name }), m[b].Name, Propty);
                                                                continue;
                                                            }

                                                            try
                                                            {
                                                                n = Self.siGetStrprop(raltaLia.Units.raltaLia.siGetObjectProp(x, c[a]) as System.MarshalByRefObject, m[b]);
                                                            }
                                                            catch (System.Exception)
                                                            {
                                                            }

                                                            // For example "ListView1.Columns[2].Font.Name" when
                                                            // the nested object is a Font property with a string
                                                            // Name.
                                                            string p = itemPath + c[a].Name + "." + m[b].Name;
                                                            Self.StoreEntry(AStrings, p, p, ref n, false);
                                                        }
                                                    }
                                                    finally
                                                    {
                                                        m.Free();
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    finally
                                    {
                                        c.Free();
                                    }
                                }
                            }

                            // Also handles a "Properties" object that itself holds collections;
                            // its class-typed properties are checked for TCollection in the same
                            // way.
                            if (l.Find("Properties") != null)
                            {
                                object properties = raltaLia.Units.raltaLia.siGetObjectProp(component, Borland.Vcl.Units.TypInfo.GetPropInfo(Borland.Delphi.TObjectHelper.ClassInfo(Borland.Delphi.TObjectHelper.ClassType(component)), "Properties"));
                                if (properties != null)
                                {
                                    TsiPropInfoList propertyList = new TsiPropInfoList(properties, ClassKinds());
                                    try
                                    {
                                        for (int i = 0; i < propertyList.Count; i++)
                                        {
                                            Borland.Vcl.TCollection by = raltaLia.Units.raltaLia.siGetObjectProp(properties, propertyList[i]) as Borland.Vcl.TCollection;
                                            if (by == null)
                                            {
                                                continue;
                                            }

                                            for (int j = 0; j < by.Count; j++)
                                            {
                                                Borland.Vcl.TCollectionItem x = by.get_Items(j);
                                                TsiPropInfoList c = new TsiPropInfoList(x, AllKinds());
                                                try
                                                {
                                                    for (int a = 0; a < c.Count; a++)
                                                    {
                                                        if (!IsStringKind(Borland.Vcl.TTypeInfoHelper.Kind(Borland.Vcl.TPropInfoHelper.PropType(c[a]))) || c[a] == null)
                                                        {
                                                            continue;
                                                        }

                                                        // The exclusion check uses the path without the
                                                        // index, "Properties.Coll.Prop", while removal
                                                        // targets the indexed item prefix.
                                                        if (Self.NotHandledProperty(name, "Properties." + propertyList[i].Name + "." + c[a].Name))
                                                        {
                                                            string itemName = "Properties." + propertyList[i].Name + Borland.Vcl.Units.SysUtils.Format("[%d]", new object[] { j });
                                                            Self.RemoveSmartExcl(AStrings, Borland.Vcl.Units.SysUtils.Format("%s.%s", new object[] { name, itemName }), c[a].Name, Propty);
                                                            continue;
                                                        }

                                                        try
                                                        {
                                                            n = Self.siGetStrprop(x, c[a]);
                                                        }
                                                        catch (System.Exception)
                                                        {
                                                        }

                                                        // Produces keys such as
                                                        // "Grid1.Properties.Items[0].Caption", with the
                                                        // component name first.
                                                        string p = name + "." + "Properties." + propertyList[i].Name + Borland.Vcl.Units.SysUtils.Format("[%d].", new object[] { j }) + c[a].Name;
                                                        Self.StoreEntry(AStrings, p, p, ref n, false);
                                                    }
                                                }
                                                finally
                                                {
                                                    c.Free();
                                                }
                                            }
                                        }
                                    }
                                    finally
                                    {
                                        propertyList.Free();
                                    }
                                }
                            }
                        }
                        finally
                        {
                            l.Free();
                        }
                    }

                    return;
                }

                // Charset text for font mode, set from the CHARSETSTR table plus language padding
                // and written to FCharSets next to the font entry.
                string q = "";
                // Named-property mode: each component is scanned for the single property
                // PropNames[Propty], or in multiline mode for any TStrings property.
                if (Propty != TStringsType.stOtherStrings)
                {
                    for (int f = 0; f < componentCount; f++)
                    {
                        System.ComponentModel.Component component = Borland.Vcl.TComponentHelper.get_Components(owner, f);
                        if (!Self.IsCollectable(component))
                        {
                            continue;
                        }

                        string name = Borland.Vcl.TComponentHelper.get_Name(component);
                        TsiPropInfoList l = new TsiPropInfoList(component, AllKinds());
                        try
                        {
                            for (int i = 0; i < l.Count; i++)
                            {
                                bool isClassProperty = Borland.Vcl.TTypeInfoHelper.Kind(Borland.Vcl.TPropInfoHelper.PropType(l[i])) == Borland.Vcl.TTypeKind.tkClass;
                                object @as = null;
                                // The object is fetched only in multiline mode, because the
                                // TStrings test below needs the actual value.
                                if (Propty == TStringsType.stMultiLines && isClassProperty)
                                {
                                    @as = raltaLia.Units.raltaLia.siGetObjectProp(component, l[i]);
                                }

                                // A class property counts as a string list when its type name
                                // matches PropNames for this kind, when IsHandledTStrings accepts
                                // the type name, or when the value is a TStrings.
                                bool isStringsProperty = Propty == TStringsType.stMultiLines && isClassProperty
                                    && (raltaLia.Units.raltaLia.siCompareText(Borland.Vcl.TPropInfoHelper.PropType(l[i]).Name, raltaLia.Units.raltaLia.PropNames[(int)Propty]) == 0
                                        || Self.IsHandledTStrings(Borland.Vcl.TPropInfoHelper.PropType(l[i]).Name)
                                        || @as is Borland.Vcl.TStrings);

                                // Outside multiline mode, every property except the one named
                                // PropNames[Propty] is ignored.
                                if (!SameString(l[i].Name, raltaLia.Units.raltaLia.PropNames[(int)Propty]) && !isStringsProperty)
                                {
                                    continue;
                                }

                                // Unnamed components cannot form a key, so they are skipped.
                                if (SameString(name, ""))
                                {
                                    continue;
                                }

                                // Fonts of controls whose ParentFont reads nonzero are left out,
                                // like explicitly excluded properties, and their stale entries are
                                // removed.
                                if (Self.NotHandledProperty(name, l[i].Name) || Propty == TStringsType.stFonts && component is Borland.Vcl.TControl && Borland.Vcl.Units.TypInfo.GetPropInfo(Borland.Delphi.TObjectHelper.ClassInfo(Borland.Delphi.Units.System.ClassRefOf(component)), "ParentFont") != null && Borland.Vcl.Units.TypInfo.GetOrdProp(component, Borland.Vcl.Units.TypInfo.GetPropInfo(Borland.Delphi.TObjectHelper.ClassInfo(Borland.Delphi.Units.System.ClassRefOf(component)), "ParentFont")) != 0)
                                {
                                    Self.RemoveSmartExcl(AStrings, name, l[i].Name, Propty);
                                    if (Propty == TStringsType.stFonts)
                                    {
                                        // Charset lines live in FCharSets, so a font removed from
                                        // AStrings also has its charset line removed there.
                                        Self.RemoveSmartExcl(Self.FCharSets, name, l[i].Name, TStringsType.stCharSets);
                                    }

                                    continue;
                                }

                                if (l[i] == null)
                                {
                                    continue;
                                }

                                if (Propty == TStringsType.stFonts && Self.ObjectHasProperty(component, "Font", "TFont", ClassKinds()))
                                {
                                    // In font mode n becomes the font's face name, and q the
                                    // CHARSETSTR text of the first CHARSETVALS entry equal to the
                                    // font's charset.
                                    Borland.Vcl.TFont ca = raltaLia.Units.raltaLia.siGetObjectProp(component, l.Find(raltaLia.Units.raltaLia.PropNames[(int)Propty])) as Borland.Vcl.TFont;
                                    n = ca.Name;
                                    for (int k = 0; k < CharsetCount; k++)
                                    {
                                        if (raltaLia.Units.raltaLia.CHARSETVALS[k] == (int)ca.Charset)
                                        {
                                            q = raltaLia.Units.raltaLia.CHARSETSTR[k];
                                            break;
                                        }
                                    }

                                    // Padding gives the charset line the same language columns as
                                    // a font entry.
                                    q += Self.LanguagePadding();
                                }

                                if (isStringsProperty)
                                {
                                    if (Self.NotHandledProperty(name, l[i].Name))
                                    {
                                        continue;
                                    }

                                    // Multiline values are stored as CommaText, so the whole list
                                    // fits one column.
                                    n = (raltaLia.Units.raltaLia.siGetObjectProp(component, l[i]) as Borland.Vcl.TStrings).CommaText;
                                }

                                if (Propty != TStringsType.stMultiLines && Propty != TStringsType.stFonts)
                                {
                                    try
                                    {
                                        n = "";
                                        // Plain string properties are re-read through PropNames
                                        // here; on a failed read n stays empty.
                                        n = Self.siGetStrprop(component, l.Find(raltaLia.Units.raltaLia.PropNames[(int)Propty]));
                                    }
                                    catch (System.Exception)
                                    {
                                    }
                                }

                                // Menu separators are not translated.
                                if (SameString(n, "-") && Propty == TStringsType.stCaptions && SameString(ClassNameOf(component), "TMenuItem"))
                                {
                                    continue;
                                }

                                // TFormStorage string lists are never collected in multiline mode.
                                if (Propty == TStringsType.stMultiLines && SameString(ClassNameOf(component), "TFormStorage"))
                                {
                                    continue;
                                }

                                // In multiline mode the key includes the property, for example
                                // "Memo1.Lines"; otherwise the property is fixed by the mode and
                                // the key is the component name alone.
                                string key = Propty == TStringsType.stMultiLines ? name + "." + l[i].Name : name;
                                // The delimiter is appended for single-property keys so that
                                // "Button1" does not match a stored "Button10".
                                string searchPrefix = Propty == TStringsType.stMultiLines ? key : name + delim;

                                if (!Self.UpdateExisting(AStrings, searchPrefix, key, n, false))
                                {
                                    // FindStringByText returns a stored line whose text matches n,
                                    // or an empty string; its language columns are copied to the
                                    // new key.
                                    string p = FindStringByText(Self, n);
                                    if (!SameString(p, ""))
                                    {
                                        // For fonts, the charset line is copied as well, by
                                        // reading FCharSets under the matched entry's key for each
                                        // language.
                                        if (Propty != TStringsType.stMultiLines && Propty == TStringsType.stFonts && !Self.NotHandledProperty(name, "Charset"))
                                        {
                                            // FActLang is changed temporarily because GetTextFrom
                                            // reads the active language, and it is restored after
                                            // the loop.
                                            int savedLang = Self.FActLang;
                                            n = name + delim;
                                            for (int lang = 1; lang <= Self.FNumLang; lang++)
                                            {
                                                Self.FActLang = lang;
                                                // With FNumLang = 2 this builds "Label1|cs1|cs2|"
                                                // when the delimiter is '|', taking cs1 and cs2 from
                                                // the matched key's charset line.
                                                n = n + Self.GetTextFrom(Self.FCharSets, TextBeforeDelimiter(p, delim), false) + delim;
                                            }

                                            Self.FActLang = savedLang;
                                            Self.FCharSets.Add(n);
                                        }

                                        // Keeps everything after the first delimiter, so
                                        // "Button1|OK|Ja|" reused for Button2 gives
                                        // "Button2|OK|Ja|".
                                        p = key + delim + TextAfterDelimiter(p, delim);
                                        // No entry is added when IsSameAsAction reports true for
                                        // this component and kind.
                                        if (!Self.IsSameAsAction(component, Propty))
                                        {
                                            AStrings.Add(p);
                                        }
                                    }
                                    else if (!Self.FAutoSkipEmpties || !SameString(n, ""))
                                    {
                                        // The value is followed by one delimiter per language;
                                        // with FNumLang = 3 and delimiter '|', Button1 with "OK"
                                        // gives "Button1|OK|||".
                                        n = key + delim + n + Self.LanguagePadding();
                                        if (!Self.IsSameAsAction(component, Propty))
                                        {
                                            AStrings.Add(n);
                                        }

                                        if (!SameString(q, ""))
                                        {
                                            Self.FCharSets.Add(name + delim + q);
                                        }
                                    }
                                }
                                else if (Propty == TStringsType.stFonts && !Self.NotHandledProperty(name, "Charset"))
                                {
                                    bool hasCharset = false;
                                    for (int a = 0; a < Self.FCharSets.Count; a++)
                                    {
                                        string entry = Self.FCharSets.get_Strings(a);
                                        // The match uses IndexOf, so the name followed by the
                                        // delimiter found anywhere in a line counts as present.
                                        if (entry != null && entry.IndexOf(name + delim, System.StringComparison.Ordinal) >= 0)
                                        {
                                            hasCharset = true;
                                            break;
                                        }
                                    }

                                    if (!hasCharset && !SameString(q, ""))
                                    {
                                        Self.FCharSets.Add(name + delim + q);
                                    }
                                }
                            }
                        }
                        finally
                        {
                            l.Free();
                        }
                    }
                }
                else
                {
                    // Index -1 stands for the owner form itself.
                    for (int f = -1; f < componentCount; f++)
                    {
                        System.ComponentModel.Component v;
                        string y;
                        // The owner is keyed by its class name; components are keyed by their
                        // component name.
                        if (f == -1)
                        {
                            v = owner;
                            y = ClassNameOf(v);
                        }
                        else
                        {
                            v = Borland.Vcl.TComponentHelper.get_Components(owner, f);
                            if (v is TsiCustomLang || v is TsiLangDispatcher)
                            {
                                continue;
                            }

                            y = Borland.Vcl.TComponentHelper.get_Name(v);
                        }

                        if (Self.FDoNotList.IndexOf(y) >= 0)
                        {
                            continue;
                        }

                        // Exclusion by "!ClassName" applies to components only, not to the owner
                        // form.
                        if (f > -1 && Self.FDoNotList.IndexOf("!" + ClassNameOf(v)) >= 0)
                        {
                            continue;
                        }

                        TsiPropInfoList l = new TsiPropInfoList(v, AllKinds());
                        try
                        {
                            for (int i = 0; i < l.Count; i++)
                            {
                                Borland.Vcl.TTypeKind kind = Borland.Vcl.TTypeInfoHelper.Kind(Borland.Vcl.TPropInfoHelper.PropType(l[i]));
                                // The Name property is never collected, since it forms the key
                                // itself.
                                if (IsStringKind(kind) && !SameString(l[i].Name, "Name"))
                                {
                                    // Hooked properties are skipped in this walk, so they are not
                                    // collected here.
                                    if (IsHookedProperty(l[i].Name))
                                    {
                                        continue;
                                    }

                                    // Excluded properties have their existing entries removed from
                                    // AStrings before they are skipped.
                                    if (Self.NotHandledProperty(y, l[i].Name))
                                    {
                                        Self.RemoveSmartExcl(AStrings, y, l[i].Name, Propty);
                                        continue;
                                    }

                                    if (l[i] == null || SameString(y, ""))
                                    {
                                        continue;
                                    }

                                    try
                                    {
                                        n = Self.siGetStrprop(v, l[i]);
                                    }
                                    catch (System.Exception)
                                    {
                                    }

                                    string p = y + "." + l[i].Name;
                                    // The search prefix ends with the delimiter, so only the exact
                                    // key "Form1.Hint" matches and "Form1.HintX" does not.
                                    Self.StoreEntry(AStrings, p + delim, p, ref n, false);
                                }
                                else if (kind == Borland.Vcl.TTypeKind.tkClass && SameString(l[i].Name, "Properties"))
                                {
                                    object @as = raltaLia.Units.raltaLia.siGetObjectProp(v, l[i]);
                                    if (@as == null)
                                    {
                                        continue;
                                    }

                                    TsiPropInfoList c = new TsiPropInfoList(@as, StringKinds());
                                    try
                                    {
                                        for (int a = 0; a < c.Count; a++)
                                        {
                                            if (c[a] == null)
                                            {
                                                continue;
                                            }

                                            if (Self.NotHandledProperty(Borland.Vcl.TComponentHelper.get_Name(Borland.Vcl.TComponentHelper.get_Components(owner, f)), "Properties." + c[a].Name))
                                            {
                                                Self.RemoveSmartExcl(AStrings, Borland.Vcl.TComponentHelper.get_Name(Borland.Vcl.TComponentHelper.get_Components(owner, f)), "Properties." + c[a].Name, Propty);
                                                continue;
                                            }

                                            n = "";
                                            try
                                            {
                                                n = Self.siGetStrprop(raltaLia.Units.raltaLia.siGetObjectProp(v, l[i]), c[a]);
                                            }
                                            catch (System.Exception)
                                            {
                                            }

                                            string p = y + "." + l[i].Name + "." + c[a].Name;
                                            Self.StoreEntry(AStrings, p + delim, p, ref n, false);
                                        }
                                    }
                                    finally
                                    {
                                        c.Free();
                                    }
                                }
                            }
                        }
                        finally
                        {
                            l.Free();
                        }
                    }
                }
            }
            catch (System.Exception)
            {
            }
        }

        // Looks for an entry starting with the prefix; at design time a changed value replaces the stored one.
        private bool UpdateExisting(Borland.Vcl.TStrings list, string searchPrefix, string key, string value, bool ignoreTrailingLineBreak)
        {
            for (int index = 0; index < list.Count; index++)
            {
                if (!StartsWithText(list.get_Strings(index), searchPrefix))
                {
                    continue;
                }

                // Reads the text stored at the matched line so it can be compared with the current
                // value.
                string stored = GetTextFromByIndex(list, index, false);
                // Rewrites the line only at design time, only when the value really differs, and
                // not when an empty stored text would be overwritten for a language other than the
                // first.
                if (IsDesigning()
                    && !SameString(stored, value)
                    && !(ignoreTrailingLineBreak && SameString(stored + "\r\n", value))
                    && !(SameString(stored, "") && FActLang != 1))
                {
                    // Writes the new value into the active language's column and then raises
                    // FOnDFMDataChangedEvent so listeners know the stored data changed.
                    ReplaceStringValue(list, value, key, FActLang);
                    if (FOnDFMDataChangedEvent != null)
                    {
                        FOnDFMDataChangedEvent(this);
                    }
                }

                return true;
            }

            return false;
        }

        // Updates an existing entry or adds a new one, reusing the translations of an entry with the same text.
        private void StoreEntry(Borland.Vcl.TStrings list, string searchPrefix, string key, ref string value, bool ignoreTrailingLineBreak)
        {
            // An existing entry, updated or not, ends the call with value unchanged.
            if (UpdateExisting(list, searchPrefix, key, value, ignoreTrailingLineBreak))
            {
                return;
            }

            string delim = ((char)FLangDelim).ToString();
            string duplicate = FindStringByText(this, value);
            if (!SameString(duplicate, ""))
            {
                // Copying the duplicate's columns reuses translations already entered for the same
                // text.
                list.Add(key + delim + TextAfterDelimiter(duplicate, delim));
            }
            else if (!FAutoSkipEmpties || !SameString(value, ""))
            {
                // value is replaced by the full line, which the caller sees through ref.
                value = key + delim + value + LanguagePadding();
                list.Add(value);
            }
        }

        /// <summary>
        /// Returns one delimiter per language; FNumLang = 0 gives an empty string.
        /// </summary>
        private string LanguagePadding()
        {
            string delim = ((char)FLangDelim).ToString();
            string padding = "";
            for (int lang = 1; lang <= FNumLang; lang++)
            {
                padding += delim;
            }

            return padding;
        }

        private bool IsDesigning()
        {
            // Tests the designing bit of the owner's component state, not of this component's own
            // state.
            return ((int)Borland.Vcl.TComponentHelper.get_ComponentState(Borland.Vcl.TComponentHelper.get_Owner(this)) & DesigningState) != 0;
        }

        private bool IsCollectable(System.ComponentModel.Component component)
        {
            // FDoNotList can exclude a component by name or by class written as "!ClassName", for
            // example "!TLabel" for every label.
            return !(component is TsiCustomLang)
                && !(component is TsiLangDispatcher)
                && FDoNotList.IndexOf(Borland.Vcl.TComponentHelper.get_Name(component)) < 0
                && FDoNotList.IndexOf("!" + ClassNameOf(component)) < 0;
        }

        private static bool IsHookedProperty(string propertyName)
        {
            // Returns true when siCompareText reports equality with any of the first
            // HookedPropCount HookedProps entries.
            for (int k = 0; k < HookedPropCount; k++)
            {
                if (raltaLia.Units.raltaLia.siCompareText(propertyName, Borland.Delphi.Units.System.ToUnicodeText(raltaLia.Units.raltaLia.HookedProps[k])) == 0)
                {
                    return true;
                }
            }

            return false;
        }

        private static string ClassNameOf(object instance)
        {
            return Borland.Delphi.TObjectHelper.ClassName(Borland.Delphi.Units.System.ClassRefOf(instance));
        }

        private static Borland.Vcl.TTypeKinds AllKinds()
        {
            return (Borland.Vcl.TTypeKinds)AllKindsExceptMethod;
        }

        private static Borland.Vcl.TTypeKinds ClassKinds()
        {
            return (Borland.Vcl.TTypeKinds)ClassKindOnly;
        }

        private static Borland.Vcl.TTypeKinds StringKinds()
        {
            // Converts the tkStrings set through ConvertSet into the TTypeKinds form that
            // TsiPropInfoList takes.
            return (Borland.Vcl.TTypeKinds)(int)(uint)Borland.Delphi.Units.System.ConvertSet((ulong)(uint)raltaLia.Units.raltaLia.tkStrings, 4, 0, 4, 0);
        }

        private static bool IsStringKind(Borland.Vcl.TTypeKind kind)
        {
            // Tests the kind's bit in tkStrings; kinds of 32 or more return false before shifting,
            // since a C# int shift by 32 would wrap around to bit 0.
            return (uint)kind < 32u && ((int)(uint)raltaLia.Units.raltaLia.tkStrings & 1 << (int)kind) != 0;
        }

        private static bool SameString(string left, string right)
        {
            // Treats null as empty and compares case-sensitively, so SameString(null, "") is true.
            return string.Equals(left ?? "", right ?? "", System.StringComparison.Ordinal);
        }

        private static bool StartsWithText(string text, string prefix)
        {
            // An empty or null prefix never matches, so an empty key cannot select the first line.
            return text != null && !string.IsNullOrEmpty(prefix) && text.StartsWith(prefix, System.StringComparison.Ordinal);
        }

        private static string TextAfterDelimiter(string text, string delim)
        {
            if (text == null)
            {
                return "";
            }

            int index = text.IndexOf(delim, System.StringComparison.Ordinal);
            // With no delimiter the whole text is returned; "Key|A|B" with '|' gives "A|B".
            return index < 0 ? text : text.Substring(index + 1);
        }

        private static string TextBeforeDelimiter(string text, string delim)
        {
            if (text == null)
            {
                return "";
            }

            int index = text.IndexOf(delim, System.StringComparison.Ordinal);
            // With no delimiter the result is empty, unlike TextAfterDelimiter; "Key|A|B" gives
            // "Key".
            return index < 0 ? "" : text.Substring(0, index);
        }
    }
}
