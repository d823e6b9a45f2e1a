/*
 * Holds numeric server error codes for comparison against reported errors, plus two helpers that
 * always throw, one a plain Exception and one an EIBCError.
 */
namespace Devart.IbDac.Units {
	using System;

	public sealed class IBCErrorUni {
	
		public const uint isc_integ_fail = 335544342;
	
		public const uint isc_no_dup = 335544349;
	
		public const uint isc_unique_key_violation = 335544665;
	
		public const uint isc_deadlock = 335544336;
	
		public const uint isc_lock_conflict = 335544345;

		public const uint isc_segment = 335544366;

		public const uint isc_field_not_defined = 335544396;

		public const uint isc_network_error = 335544721;

		public const uint isc_lost_db_connection = 335544741;

		public const uint isc_conn_lost = 335544648;

		public const uint isc_invalid_user_password = 335544472;

		/// <summary>
		/// Reading the const fields never runs this constructor, since constants are compiled into
		/// the calling code.
		/// </summary>
		static IBCErrorUni() {
			Initialize();
		}

		public static void RaiseError(string Msg) {
			throw new Exception(Msg);
		}

		/// <summary>
		/// Never returns normally; all four arguments pass unchanged to the EIBCError constructor.
		/// </summary>
		public static void RaiseIBCError(int ErrorCode, int ErrorNumber, string ErrorMsg, string SQLErrorMsg) {
			throw new EIBCError(ErrorCode, ErrorNumber, ErrorMsg, SQLErrorMsg);
		}

		public static void Initialize() {
		}

		private static class ErrorHolder {
			private static EIBCError EIBCError;
		}
	}
}
