/*
 * Runs a directory operation and turns its outcome into a response object instead of an exception.
 * ExecuteAndHandleErrors calls the action, lets onComplete shape the response, and fills
 * ErrorMessage on failure. For a DirectoryServicesCOMException it pulls the data code out of the
 * extended message with ParseDirectoryServicesCOMExceptionExtendedErrorMessageData and maps known
 * codes to readable texts with GetErrorMessageFromExtendedErrorMessageData.
 */
using ADUtilsWrapper.Model;
using System;
using System.DirectoryServices;
using System.DirectoryServices.Protocols;
using System.Text.RegularExpressions;

namespace ADUtilsWrapper
{
    internal class Execution
    {
        /// <summary>
        /// The response starts as false, turns true once the action returns, and onComplete may
        /// then refine it; an exception from the action or from onComplete resets it to false with
        /// a message prefixed by the exception kind. TOdgovor needs a constructor that takes a
        /// single bool.
        /// </summary>
        internal static TOdgovor ExecuteAndHandleErrors<TOdgovor>(Func<Object> action, Action<Object, TOdgovor> onComplete)
            where TOdgovor : ADUtilsOdgovor
        {
            var o = Activator.CreateInstance(typeof(TOdgovor), new object[] { false }) as TOdgovor;
            try
            {
                if (o == null)
                {
                    throw new ArgumentException("Napačen tip izhodnega parametra (odgovor) za izvedbo operacije.");
                }

                var resultObject = action();
                o.OperationStatus = true;
                onComplete(resultObject, o);
            }
            catch (LdapException ldapException)
            {
                var fullMessage = ldapException.Message;
                if (String.IsNullOrWhiteSpace(fullMessage))
                {
                    fullMessage = "Neznana napaka!";
                }
                fullMessage = fullMessage.Trim();

                var _errorMessage = $"LDAP napaka: {fullMessage}";

                o.OperationStatus = false;
                o.ErrorMessage = _errorMessage;
            }
            catch (DirectoryServicesCOMException dsComException)
            {
                var fullMessage = dsComException.Message;
                if (String.IsNullOrWhiteSpace(fullMessage))
                {
                    fullMessage = "Neznana napaka!";
                }
                fullMessage = fullMessage.Trim();

                // Known data codes replace the generic COM message; unknown or missing codes keep
                // the exception's own text.
                var errorDescription = GetErrorMessageFromExtendedErrorMessageData(
                    ParseDirectoryServicesCOMExceptionExtendedErrorMessageData(dsComException.ExtendedErrorMessage)
                );

                var _errorMessage = $"LDAP napaka (DS): {(String.IsNullOrWhiteSpace(errorDescription) ? fullMessage : errorDescription)}";

                o.OperationStatus = false;
                o.ErrorMessage = _errorMessage;
            }
            catch (Exception ex)
            {
                var _errorMessage = $"LDAP napaka (splošna): {ex.Message}";
                o.OperationStatus = false;
                o.ErrorMessage = _errorMessage;
            }
            return o;
        }

        /// <summary>
        /// Lower-case hex with a 0x prefix; negative values print as their 32-bit two's complement,
        /// e.g. 255 gives "0xff" and -1 gives "0xffffffff".
        /// </summary>
        internal static string GetHexHResult(int hResult)
        {
            return $"0x{hResult:x}";
        }

        internal static string ParseDirectoryServicesCOMExceptionExtendedErrorMessageData(string extendedErrorMessage)
        {
            if (String.IsNullOrWhiteSpace(extendedErrorMessage))
            {
                return null;
            }

            /*
             * Sample ExtendedErrorMessage: "80090308: LdapErr: DSID-0C090334, comment: AcceptSecurityContext error, data 525, v4563"
             */
            var regex = new Regex(@"^.+,\s+?data\s+?(?<ecode>[\da-f]+)(?:,|$)");
            // For the sample above the regex captures "525" from "data 525,"; it accepts only
            // digits and lower-case a to f, so an upper-case code does not match and null is
            // returned.
            var match = regex.Match(extendedErrorMessage);
            if (match.Success && match.Groups.Count > 1)
            {
                return match.Groups["ecode"].Value;
            }

            return null;
        }

        /* https://ldapwiki.com/wiki/LDAP%20Result%20Codes#LDAP%20Custom%20Result%20Codes */
        internal static string GetErrorMessageFromExtendedErrorMessageData(string extendedErrorMessageData)
        {
            // Matching is exact and case-sensitive, so codes must arrive in lower case as the
            // parser produces them; unmapped codes give null.
            if (String.IsNullOrWhiteSpace(extendedErrorMessageData))
            {
                return null;
            }

            switch (extendedErrorMessageData)
            {
                case "525":
                case "52e":
                    return "Neveljavno uporabniško ime ali geslo!";
                case "530":
                    return "Prijava trenutno ni dovoljena!";
                case "531":
                case "534":
                    return "Prijava na tej delovni postaji ni dovoljena!";
                case "532":
                    return "Veljavnost gesla je potekla!";
                case "533":
                    return "Uporabniški račun je onemogočen!";
                case "701":
                    return "Veljavnost uporabniškega računa je potekla!";
                case "773":
                    return "Potrebno je ponastaviti geslo!";
                case "775":
                    return "Uporabniški račun je zaklenjen!";
            }

            return null;
        }
    }
}
