/*
 * Keeps a small text file of "key=value" lines in isolated storage. Reads return the whole file,
 * or an empty string when the file is absent. Writes create the file when it is missing, and
 * otherwise merge the new pairs into the existing text and rewrite it. The storage store is a
 * protected field that a derived class must set before any call. The stream read and write steps
 * are virtual so a subclass can change the encoding or format.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.IsolatedStorage;
using System.Text;
using GalroVik.FW.Helper;

namespace GalroVik.Annexe
{
	public abstract class IsolatedStoragePersistance
	{
		protected IsolatedStoragePersistance(string localisationinfos)
		{
			this._Localisation = localisationinfos;
		}

		/// <summary>
		/// A missing directory counts as no file instead of an error, so every caller can test for
		/// existence without its own try/catch.
		/// </summary>
		private bool FichierExiste()
		{
			bool result;
			try
			{
				string[] fileNames = this._IsolatedStorageFile.GetFileNames(this._Localisation);
				result = (fileNames.Length != 0);
			}
			catch (DirectoryNotFoundException)
			{
				result = false;
			}
			return result;
		}

		public void DeleteConfig()
		{
			if (this.FichierExiste())
			{
				this._IsolatedStorageFile.DeleteFile(this._Localisation);
			}
		}

		/// <summary>
		/// Returns the file content as one string, so a missing file and an empty file both give an
		/// empty string.
		/// </summary>
		public string LireConfig()
		{
			string result;
			if (!this.FichierExiste())
			{
				result = string.Empty;
			}
			else
			{
				IsolatedStorageFileStream stream = new IsolatedStorageFileStream(this._Localisation, FileMode.Open, FileAccess.Read, this._IsolatedStorageFile);
				try
				{
					result = this.LireFichier(stream);
				}
				finally
				{
					((IDisposable)stream).Dispose();
				}
			}
			return result;
		}

		public string LireValeur(string cle)
		{
			return RegexHelper.LireValeur(cle, this.LireConfig());
		}

		/// <summary>
		/// A null or empty list does nothing. The first save creates the file, and later saves go
		/// through the merge so existing keys are kept.
		/// </summary>
		public void Enregistrer(List<KeyValuePair<string, string>> enregistrements)
		{
			if (enregistrements != null && 0 < enregistrements.Count)
			{
				if (!this.FichierExiste())
				{
					this.CreerFichier(enregistrements);
				}
				else
				{
					this.MettreAJour(enregistrements);
				}
			}
		}

		/// <summary>
		/// Applies each pair to the current text in turn, so later pairs see earlier changes. Every
		/// line that starts with "key=" is replaced, and "bb=" is not matched by key "b". Example:
		/// "a=1\r\nb=2\r\n" with (b,3) gives "a=1\r\nb=3\r\n". A key that matches no line is
		/// appended at the end. The file is rewritten only when the final text differs from what
		/// was read.
		/// </summary>
		private void MettreAJour(IEnumerable<KeyValuePair<string, string>> enregistrements)
		{
			StringBuilder stringBuilder = new StringBuilder(this.LireConfig());
			string expression = stringBuilder.ToString();
			foreach (KeyValuePair<string, string> keyValuePair in enregistrements)
			{
				bool flag = false;
				StringReader stringReader = new StringReader(stringBuilder.ToString());
				StringBuilder stringBuilder2;
				try
				{
					// Rebuilt for every pair and adopted only when a matching line was found;
					// otherwise the old text is kept and the pair is appended.
					stringBuilder2 = new StringBuilder();
					while (0 < stringReader.Peek())
					{
						string text = stringReader.ReadLine();
						if (text.StartsWith(keyValuePair.Key + "="))
						{
							flag = true;
							text = keyValuePair.Key + "=" + keyValuePair.Value;
						}
						stringBuilder2.AppendLine(text);
					}
				}
				finally
				{
					((IDisposable)stringReader).Dispose();
				}
				if (!flag)
				{
					stringBuilder.AppendLine(string.Format("{0}={1}\r\n", keyValuePair.Key, keyValuePair.Value));
				}
				else
				{
					stringBuilder = new StringBuilder(stringBuilder2.ToString());
				}
			}
			if (string.Compare(expression, stringBuilder.ToString()) != 0)
			{
				this.ReecrireFichier(stringBuilder.ToString());
			}
		}

		private void ReecrireFichier(string contenu)
		{
			// Truncate needs an existing file, so this is only reached from the merge path after
			// the existence check.
			IsolatedStorageFileStream isolatedStorageFileStream = new IsolatedStorageFileStream(this._Localisation, FileMode.Truncate, FileAccess.Write, this._IsolatedStorageFile);
			try
			{
				this.ImplementationModifierFichier(isolatedStorageFileStream, contenu);
			}
			finally
			{
				((IDisposable)isolatedStorageFileStream).Dispose();
			}
		}

		private void CreerFichier(IEnumerable<KeyValuePair<string, string>> enregistrements)
		{
			IsolatedStorageFileStream stream = new IsolatedStorageFileStream(this._Localisation, FileMode.CreateNew, FileAccess.Write, this._IsolatedStorageFile);
			try
			{
				this.EcrireFichier(stream, enregistrements);
			}
			finally
			{
				((IDisposable)stream).Dispose();
			}
		}

		protected virtual string LireFichier(Stream stream)
		{
			StreamReader streamReader = new StreamReader(stream);
			string result;
			try
			{
				result = streamReader.ReadToEnd();
			}
			finally
			{
				((IDisposable)streamReader).Dispose();
			}
			return result;
		}

		protected virtual void EcrireFichier(Stream stream, IEnumerable<KeyValuePair<string, string>> valeurs)
		{
			StreamWriter streamWriter = new StreamWriter(stream);
			try
			{
				foreach (KeyValuePair<string, string> keyValuePair in valeurs)
				{
					streamWriter.Write(string.Format("{0}={1}\r\n", keyValuePair.Key, keyValuePair.Value));
				}
			}
			finally
			{
				((IDisposable)streamWriter).Dispose();
			}
		}

		protected virtual void ImplementationModifierFichier(Stream stream, string contenu)
		{
			StreamWriter streamWriter = new StreamWriter(stream);
			try
			{
				streamWriter.Write(contenu);
			}
			finally
			{
				((IDisposable)streamWriter).Dispose();
			}
		}

		protected const string _RegexFormatWriteValue = "{0}={1}\r\n";

		/// <summary>
		/// Must be assigned by the derived class before any read, write or delete.
		/// </summary>
		protected IsolatedStorageFile _IsolatedStorageFile;

		private readonly string _Localisation;
	}
}
