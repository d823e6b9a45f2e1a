/*
 * Holds HTTP request header literals, a scheme-to-port table and two string helpers that split
 * text on one delimiter character. DefaultPort searches PORTS for a scheme. NthWord and WordsCount
 * agree on how fields are counted. The static constructor first forces initialization of the
 * listed runtime, VCL and CR units, CRDataBuffer and CRVioTcp among them, and then calls an empty
 * hook.
 */
namespace Devart.Dac.Units
{

using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

public sealed class CRHttp
{
    /* PROCEDURES AND FUNCTIONS DECLARATION */

    public const string Prtcl_http = " HTTP/1.0";
    public const string Prox_Head = "Proxy-Connection: Keep-Alive";
    public const string Prox_Host = "Host: ";
    public const string Prox_Port = "Port: ";
    public const string Host_Accept1 = "Accept: www/source, text/html, video/mpeg, image/jpeg, image/x-tiff";
    public const string Host_Accept2 = "Accept: image/x-rgb, image/x-xbm, image/gif, */*, application/postscript";
    public const string Host_UserAgent = "User-Agent";
    public const string Host_Cache = "Cache-Control: no-store,no-cache";
    public const string Host_Pragma = "Pragma: no-cache";
    public const string Head_From = "From";
    public const string Head_Host = "Host";
    public const string Head_Cookie = "Cookie";
    public const string Head_Referer = "Referer";
    public const string Head_Content1 = "Content-Type: application/x-www-form-urlencoded";
    public const string Head_Content2 = "Content-Type: application/octet-stream";
    public const string Head_ContentLength = "Content-Length: ";
    public const string Head_SetCookie = "SET-COOKIE:";
    public const string Head_ContentLength2 = "CONTENT-LENGTH:";
    public const string Head_Location = "LOCATION:";
    public const string CRLF = "\r\n";
    /// <summary>
    /// 32 * 1024 = 32768, which fits in a ushort (maximum 65535).
    /// </summary>
    public const ushort BUF_SIZE = 32*1024;
    /// <summary>
    /// Each row pairs a scheme, with a trailing colon, and its port as text. The 16 rows match the
    /// loop bound in DefaultPort, and nntp: and news: share 119.
    /// </summary>
    internal static string[,] PORTS = new string[,]{{"ftp:", "21"}, {"telnet:", "23"}, {"smtp:", "25"}, {"whois:", "43"}, {"whois++:", "63"}, {"gopher:", "70"}, {"http:", "80"}, {"pop3:", "110"}, {"nntp:", "119"}, {"news:", "119"}, {"imap2:", "143"}, {"irc:", "194"}, {"wais:", "210"}, {"imap3:", "220"}, {"ldap:", "389"}, {"https:", "443"}};

    internal static string DefaultPort([In] string Scheme) {
        int i;
        string result;
        // A scheme that fails the guard or matches no row keeps "80".
        result = "80";
        if ((Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Scheme, "") != 0)) {
            for (i = 1; i <= 16; i++) {
                // AnsiCompareText ignores case, so "HTTPS:" matches, but the colon is required:
                // "https" gives "80" rather than "443". The first matching row wins.
                if ((global::Borland.Vcl.Units.SysUtils.AnsiCompareText(Scheme,PORTS[i-1, 0]) == 0)) {
                    result = PORTS[i-1, 1];
                    break;
                }
            }
        }
        return result;
    }

    public static string NthWord([In] string InputString, [In] char Delimiter, int Number) {
        int n;
        int i;
        int cnt;
        int result_Idx;

        string result = "";
        if ((Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(InputString, "") != 0)) {
            n = 0;
            i = 1;
            cnt = (InputString?.Length ?? 0) + 1;
            result_Idx = 1;
            // Stops on the Number-th delimiter or at the end of the string. i then ends one
            // position past that delimiter, or one past the string's last character.
            while (((n != Number) && (i != cnt))) {
                if ((InputString[i-1] == Delimiter)) {
                    n = (n + 1);
                    // Number - 1 delimiters come before the wanted field, so its first character
                    // sits just past that delimiter; for Number 1, result_Idx stays 1.
                    if ((n == Number - 1)) {
                        result_Idx = i + 1;
                    }
                }
                i = (i + 1);
            }
            // For "a,b,c" with ',' and Number 2, the loop ends with result_Idx 3, i 5 and n 2, so
            // the call gets 3 and 5-3-1 = 1. Number 3 ends at the string end with result_Idx 5 and
            // i 6, giving 5 and 1. Number 0, or a Number above the field count, leaves result_Idx
            // at 1 and returns "".
            if ((result_Idx > 1 || Number == 1)) {
                result = Borland.Delphi.Units.System.__n96faef23f3f411bd0cf79c45(InputString,result_Idx,i - result_Idx - ((n == Number) ? 1 : 0));
            }
        }
        return result;
    }

    public static int WordsCount([In] string InputString, [In] char Delimiter) {
        int i;
        int i_cnt;
        int result;
        // Counts the delimiters plus one for any non-empty string: "a,b,c" gives 3, "a," gives 2
        // and "," gives 2, while null or "" gives 0.
        if (((InputString?.Length ?? 0) > 0)) {
            result = 1;
        }
        else {
            result = 0;
        }
        i_cnt = InputString?.Length ?? 0;
        for (i = 1; i <= i_cnt; i++) {
            if ((InputString[i-1] == Delimiter)) {
                result = result + 1;
            }
        }
        return result;
    }

    public static void InitializeHttpHook() {
    }

    /* INITIALIZATION AND FINALIZATION CODE */

    static CRHttp() 
    {
        RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SyncObjs).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRTypes).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRDataBuffer).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRBase64).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRVioTcp).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRVio).TypeHandle);

        InitializeHttpHook();
    }
}
}
