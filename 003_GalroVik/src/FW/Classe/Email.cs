/*
 * Sends mail through an SMTP server whose settings come from an IServeurSMTP. Both public methods
 * build a client from those settings, then check the sender address and return a failure with a
 * translated message if it is invalid. Sending errors are caught and turned into a
 * RetourAvecErreur holding a translated message, so callers never see the SMTP exception itself.
 */
using System;
using System.Net;
using System.Net.Mail;
using GalroVik.FW.Interface;

namespace GalroVik.FW.Classe
{
	public static class Email
	{
		/// <summary>
		/// Any exception from the MailAddress constructor, such as null, empty or badly formed
		/// text, gives false and a null address.
		/// </summary>
		private static bool EssayerCreerAdresse(string sAddress, out MailAddress address)
		{
			bool result;
			try
			{
				address = new MailAddress(sAddress);
				result = true;
			}
			catch
			{
				address = null;
				result = false;
			}
			return result;
		}

		/// <summary>
		/// TLS is switched on from IsTLS. Credentials are set only when authentication is required,
		/// so the client otherwise sends without logging in.
		/// </summary>
		private static SmtpClient CreerClient(IServeurSMTP serveurSMTP)
		{
			SmtpClient smtpClient = new SmtpClient(serveurSMTP.Serveur, serveurSMTP.Port);
			smtpClient.EnableSsl = serveurSMTP.IsTLS;
			if (serveurSMTP.IsAuthentification)
			{
				smtpClient.Credentials = new NetworkCredential(serveurSMTP.Utilisateur, serveurSMTP.MotDePasseClair);
			}
			return smtpClient;
		}

		/// <summary>
		/// The sender is checked before the recipient, so when both are invalid only the sender
		/// error is reported. Null or empty attachment paths are skipped. Only Send is inside the
		/// try, so an attachment path that cannot be opened throws out of the method. On success
		/// the message text is empty.
		/// </summary>
		public static RetourAvecErreur Envoyer(IServeurSMTP serveurSMTP, string to, string sujet, string corps, params string[] pieceJointes)
		{
			RetourAvecErreur result;
			using (SmtpClient smtp = Email.CreerClient(serveurSMTP))
			{
				MailAddress from;
				if (!Email.EssayerCreerAdresse(serveurSMTP.Expediteur, out from))
				{
					result = new RetourAvecErreur(false, Traduction.rs_AdresseExpediteurInvalide);
				}
				else
				{
					MailAddress to2;
					if (!Email.EssayerCreerAdresse(to, out to2))
					{
						result = new RetourAvecErreur(false, Traduction.rs_AdresseDestinataireInvalide);
					}
					else
					{
						using (MailMessage mailMessage = new MailMessage(from, to2))
						{
							mailMessage.Subject = sujet;
							mailMessage.Body = corps;
							foreach (string path in pieceJointes)
							{
								if (!string.IsNullOrEmpty(path))
								{
									mailMessage.Attachments.Add(new Attachment(path));
								}
							}
							try
							{
								smtp.Send(mailMessage);
								result = new RetourAvecErreur(true, string.Empty);
							}
							catch (Exception)
							{
								result = new RetourAvecErreur(false, Traduction.rs_ErreurEnvoiEmail);
							}
						}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Checks the settings by sending an empty-body test mail from the sender address to
		/// itself. On success the returned text names that address.
		/// </summary>
		public static RetourAvecErreur TesterConnexion(IServeurSMTP serveurSMTP)
		{
			RetourAvecErreur result;
			using (SmtpClient smtp = Email.CreerClient(serveurSMTP))
			{
				MailAddress mailAddress;
				if (!Email.EssayerCreerAdresse(serveurSMTP.Expediteur, out mailAddress))
				{
					result = new RetourAvecErreur(false, Traduction.rs_AdresseServeurSMTPInvalide);
				}
				else
				{
					using (MailMessage mailMessage = new MailMessage(mailAddress, mailAddress))
					{
						mailMessage.Subject = Traduction.rs_EmailTestServeurSMTP;
						mailMessage.Body = string.Empty;
						try
						{
							smtp.Send(mailMessage);
							result = new RetourAvecErreur(true, Traduction.rs_UnEmailDeTestVientEtreEnvoyeA + serveurSMTP.Expediteur);
						}
						catch (Exception)
						{
							result = new RetourAvecErreur(false, Traduction.rs_ErreurEnvoiEmailTest);
						}
					}
				}
			}
			return result;
		}
	}
}
