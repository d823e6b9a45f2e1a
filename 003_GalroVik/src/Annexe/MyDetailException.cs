/*
 * Exception that carries an extra detail text next to the message. The detail is added to the
 * serialization data under the name "Detail".
 */
using System;
using System.Runtime.Serialization;

namespace GalroVik.Annexe
{
	[Serializable]
	public sealed class MyDetailException : MyException, ISerializable
	{
		public MyDetailException(string message, string detail) : base(message)
		{
			this._Detail = detail;
		}

		public string Detail
		{
			get
			{
				return this._Detail;
			}
		}

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("Detail", this._Detail);
		}

		private readonly string _Detail;
	}
}
