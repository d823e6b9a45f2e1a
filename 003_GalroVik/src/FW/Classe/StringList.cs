using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace GalroVik.FW.Classe
{
    /// <summary>
    /// Objet string
    /// </summary>
    public class StringList : List<string>
    {
        /// <summary>
        /// type des string
        /// </summary>
        public enum EnumStringList
        {
            /// <summary>
            /// PersistanceReport
            /// </summary>
            PersistanceReport,
            /// <summary>
            /// PersistanceListeDeReport
            /// </summary>
            PersistanceListeDeReport,
            /// <summary>
            /// PersistanceElementDeListeDeReport
            /// </summary>
            PersistanceElementDeListeDeReport,
            /// <summary>
            /// PersistanceSousReport
            /// </summary>
            PersistanceSousReport,
            /// <summary>
            /// NonPersisted
            /// </summary>
            NonPersisted
        }

        /// <summary>
        /// These defaults match InitialiserPersistanceElementDeListeDeReport, so the parameterless
        /// constructor behaves like that type.
        /// </summary>
        char _delimitedTextDelimiter = ',';
        char _delimitedTextQuoteChar = '"';
        char _separator = '=';

        /// <summary>
        /// constructeur
        /// </summary>
        public StringList()
            : base()
        {
        }

        /// <summary>
        /// constructeur
        /// </summary>
        /// <param name="stringListType"></param>
        public StringList(EnumStringList stringListType)
        {
            switch (stringListType)
            {
                case EnumStringList.PersistanceReport: InitialiserPersistanceReport(); break;
                case EnumStringList.PersistanceListeDeReport: InitialiserPersistanceListeDeReport(); break;
                case EnumStringList.PersistanceElementDeListeDeReport: InitialiserPersistanceElementDeListeDeReport(); break;
                case EnumStringList.PersistanceSousReport: InitialiserPersistanceSousReport(); break;
                case EnumStringList.NonPersisted: InitialiserNonPersisted(); break;
            }
        }

        /// <summary>
        /// initialiser NonPersisted
        /// </summary>
        public void InitialiserNonPersisted()
        {
            this._delimitedTextDelimiter = '$';
            this._delimitedTextQuoteChar = '£';
            this._separator = '¤';
        }

        /// <summary>
        /// initialiser PersistanceReport
        /// </summary>
        public void InitialiserPersistanceReport()
        {
            this._delimitedTextDelimiter = '\n';
            this._delimitedTextQuoteChar = '~';
            this._separator = ':';
        }

        /// <summary>
        /// initialiser PersistanceListeDeReport
        /// </summary>
        public void InitialiserPersistanceListeDeReport()
        {
            this._delimitedTextDelimiter = '\n';
            this._delimitedTextQuoteChar = '*';
            this._separator = ':';
        }

        /// <summary>
        /// initialiser PersistanceElementDeListeDeReport
        /// </summary>
        public void InitialiserPersistanceElementDeListeDeReport()
        {
            this._delimitedTextDelimiter = ',';
            this._delimitedTextQuoteChar = '"';
            this._separator = '=';
        }

        /// <summary>
        /// initialiser PersistanceSousReport
        /// </summary>
        public void InitialiserPersistanceSousReport()
        {
            this._delimitedTextDelimiter = '\n';
            this._delimitedTextQuoteChar = '~';
            this._separator = ':';
        }



        /// <summary>
        /// la valeur de la ligne correspond a une liste de report
        /// </summary>
        public bool IsListeDeReport(int index)
        {
            string s = this.GetValueFromIndex(index);
            // Tests the literal '=' and '"', whatever separator is configured. s[0] is read only
            // after Contains succeeded, so an empty value never reaches the index.
            return s.Contains('=') && s[0] != '"';
        }

        /// <summary>
        /// la valeur de la ligne correspond a une liste de string
        /// </summary>
        public bool IsListeDeString(int index)
        {
            // Literal ',' and '=' again, independent of the configured delimiters.
            string s = this.GetValueFromIndex(index);
            return s.Contains(',') && !s.Contains('=');
        }

        /// <summary>
        /// Formater la liste par une delimitation
        /// </summary>
        /// <returns>liste avec phrase delimité</returns>
        private string FormaterListePhrasesDelimitees(char delimiter, char delimitedTextQuoteChar)
        {
            string strDoubleDelimitedTextQuoteChar = String.Concat(delimitedTextQuoteChar, delimitedTextQuoteChar);
            string strChar = delimitedTextQuoteChar.ToString();

            StringBuilder StringDataBuffer = new StringBuilder();

            for (int i = 0; i < Count; ++i)
            {
                if (i != 0) StringDataBuffer.Append(delimiter);
                if (this[i].Contains(' ') || this[i].Contains(delimiter) || this[i].Contains(delimitedTextQuoteChar))
                {
                    StringDataBuffer.Append(delimitedTextQuoteChar).Append(this[i].Replace(strChar, strDoubleDelimitedTextQuoteChar)).Append(delimitedTextQuoteChar);
                }
                else StringDataBuffer.Append(this[i]);
            }
            return StringDataBuffer.ToString();
        }

        /// <summary>
        /// Formater la liste par une delimitation
        /// </summary>
        private void FormaterListePhrasesDelimitees(string targetText, char delimiter, char delimitedTextQuoteChar)
        {
            String stringSaisie;

            // Variables utilisées pour protéger les délimiteurs de l'application des caractères placés entre guillemets
            bool inQuote = false;

            stringSaisie = string.Empty;
            string strDoubleDelimitedTextQuoteChar = String.Concat(delimitedTextQuoteChar, delimitedTextQuoteChar);
            string strChar = delimitedTextQuoteChar.ToString();

            Clear();

            int currentPos = 0, startIndex = 0, outputIndex = 0;
            for (int i = 0; i < targetText.Length; ++i)
            {

                char charAt = targetText[i];

                if (charAt == delimiter && !inQuote == true)
                {
                    // outputIndex counts the token's characters since currentPos. With consecutive
                    // delimiters it is 0, which yields an empty item.
                    stringSaisie = targetText.Substring(currentPos, outputIndex);
                    //epurer le ",: on retire les ,
                    if (stringSaisie.Contains(' ') || stringSaisie.Contains(delimiter) || (stringSaisie.Length > 1 && stringSaisie[0] == delimitedTextQuoteChar))
                    {
                        stringSaisie = stringSaisie.Substring(1, stringSaisie.Length - 2).Replace(strDoubleDelimitedTextQuoteChar, strChar);
                    }
                    Add(stringSaisie);
                    outputIndex = 0;
                }
                else
                {
                    if (outputIndex == 0) currentPos = i;
                    ++outputIndex;

                    if (charAt == delimitedTextQuoteChar) inQuote = !inQuote;
                }
            }
            // Always runs after the loop. An empty string or a trailing delimiter therefore adds
            // one empty item.
            stringSaisie = targetText.Substring(currentPos, outputIndex);
            if (stringSaisie.Contains(' ') || stringSaisie.Contains(delimiter) || (stringSaisie.Length > 1 && stringSaisie[0] == delimitedTextQuoteChar))
            {
                stringSaisie = stringSaisie.Substring(1, stringSaisie.Length - 2).Replace(strDoubleDelimitedTextQuoteChar, strChar);
            }
            Add(stringSaisie);
        }


        /// <summary>
        /// Delimiter données de texte entre guillemets et déborder les valeurs données par un Delimiteur
        /// </summary>
        public string DelimitedText
        {
            // Uses the delimiters chosen by the constructor or an Initialiser method.
            get { return FormaterListePhrasesDelimitees(_delimitedTextDelimiter, _delimitedTextQuoteChar); }
            set { FormaterListePhrasesDelimitees(value, _delimitedTextDelimiter, _delimitedTextQuoteChar); }
        }

        /// <summary>
        /// Delimiter données de texte entre guillemets et déborder les valeurs données par un Delimiteur
        /// </summary>
        public string CommaText
        {
            // Always ',' and '"', whatever type the list was built with.
            get { return FormaterListePhrasesDelimitees(',', '"'); }
            set { FormaterListePhrasesDelimitees(value, ',', '"'); }
        }

        /// <summary>
        /// Retrouver l'index dans la liste
        /// </summary>
        /// <param name="name"></param>
        public int IndexOfName(string name)
        {
            for (int i = 0; i < Count; i++)
            {
                if (GetName(i) == name) return i;
            }
            return -1;
        }

        /// <summary>
        /// Retrouver le nom dans la liste
        /// </summary>
        /// <param name="index"></param>
        public string GetName(int index)
        {
            if (!this[index].Contains(_separator.ToString())) return string.Empty;
            else return this[index].Split(_separator)[0];
        }

        /// <summary>
        /// Retrouver la valeur dans la liste
        /// </summary>
        /// <param name="name"></param>
        public string GetValue(string name)
        {
            int index = IndexOfName(name);
            // A missing name and an empty value both return "", so the two cannot be told apart
            // here.
            if (index == -1) return string.Empty;

            // Everything after the first separator, further separators included: "a=b=c" gives
            // "b=c".
            return this[index].Substring(this[index].IndexOf(_separator) + 1);
        }

        /// <summary>
        /// Retrouver les valeurs par rapport à un index
        /// </summary>
        /// <param name="index">LL'index</param>
        /// <param name="name">La valeur extraite (nom)</param>
        /// <param name="value">La valeur extraite (valeur)</param>
        /// <returns></returns>
        public bool GetCouple(int index, out string name, out string value)
        {
            name = GetName(index);
            value = GetValueFromIndex(index);
            // false only when both name and value are empty, as for an empty line.
            return !(string.IsNullOrEmpty(name) && string.IsNullOrEmpty(value));
        }

        /// <summary>
        /// Mettre une valeur dans la liste. Si la valeur est vide. On la supprime de la liste
        /// </summary>
        /// <param name="name"></param>
        /// <param name="valeur"></param>
        public void SetValue(string name, string valeur)
        {
            int index = IndexOfName(name);
            // An empty value removes an existing entry. For an absent name it falls through and
            // adds "name" plus the separator.
            if (string.IsNullOrEmpty(valeur) && index != -1)
            {
                Remove(this[index]);
                return;
            }

            if (index == -1) Add(name + _separator.ToString() + valeur);
            else
            {
                this[index] = name + _separator.ToString() + valeur;
            }
        }

        /// <summary>
        /// Mettre une valeur dans la liste.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="valeur"></param>
        public void AddValue(string name, string valeur)
        {
            // No duplicate check: a repeated name adds a second line, which GetValue never
            // reaches.
            Add(name + _separator.ToString() + valeur);
        }

        /// <summary>
        /// Retrouver la valeur dans la liste par rapport à l'index. (sans le nom)
        /// </summary>
        /// <param name="index"></param>
        public string GetValueFromIndex(int index)
        {
            // A line without a separator is returned whole, as its own value.
            if (!this[index].Contains(_separator.ToString())) return this[index];
            else return this[index].Substring(this[index].IndexOf(_separator) + 1);
        }

        /// <summary>
        /// Mettre la valeur dans la liste par rapport à l'index (sans le nom)
        /// </summary>
        /// <param name="index">l'index</param>
        /// <param name="valeur">la valeur</param>
        public void SetValueFromIndex(int index, string valeur)
        {
            // Past the end, the raw value is appended with no name. A line without a separator
            // becomes separator + valeur, because its name is "".
            if (index > Count - 1) Add(valeur);
            else this[index] = GetName(index) + _separator.ToString() + valeur;
        }
    }
}
