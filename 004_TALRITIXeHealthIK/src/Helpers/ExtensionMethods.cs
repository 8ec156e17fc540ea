/*
 * Translates enum members to and from the strings carried in XML and other wire formats, and
 * converts strings to streams, HL7 decimals, Base64 and Base64Url text, Unix times and XML
 * booleans. It also retries XML signature computation and flattens or logs exception chains. Each
 * enum helper reflects over the enum type's public static fields on every call, with no caching,
 * and reads attributes such as DescriptionAttribute, XmlEnumAttribute, XmlValue or a
 * ValueAttribute subtype. Forward lookups fall back to a default string, and reverse lookups
 * report success through Try methods that the Get wrappers turn into a default value. The only
 * shared state is the static Log.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using log4net;
using TALRITIX.eHealth.IK.Model.Attributes;
using TALRITIX.eHealth.IK.Model.EHealthBase;
using TALRITIX.eHealth.IK.Model.Izjeme;

namespace TALRITIX.eHealth.IK.Helpers
{
    public static class ExtensionMethods
    {
        /// <summary>
        /// Class-level log4net logger, written to by the signature retry methods and by the
        /// LogExceptionDetails overloads that take no ILog argument.
        /// </summary>
        private static readonly ILog Log = Logger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #region enum parse extensionMethods

        /// <summary>
        /// Maps a numeric string to the enum member with that value. int.TryParse must succeed and
        /// Enum.IsDefined must find the number, otherwise enumDefaultValue is returned. For example
        /// "2" yields the member whose value is 2, while "99" with no such member, "abc" or null
        /// all yield the default. The cast goes through object because C# has no direct cast from
        /// int to an unconstrained T.
        /// </summary>
        public static T EnumTryParseByIntegerStringValue<T>(this string intStrEnumValue, T enumDefaultValue)
        {
            T parsedEnumValue = enumDefaultValue;
            int tempIntEnumValue;
            if (int.TryParse(intStrEnumValue, out tempIntEnumValue) && Enum.IsDefined(typeof(T), tempIntEnumValue))
            {
                parsedEnumValue = (T)(object)tempIntEnumValue;
            }

            return parsedEnumValue;
        }

        /// <summary>
        /// Parses by member name only. Enum.IsDefined with a string is an exact, case-sensitive
        /// name check, so a numeric string, a different letter case or a comma-separated flag
        /// combination all fall back to enumDefaultValue, as do null and empty input.
        /// </summary>
        public static T EnumTryParseByStringValue<T>(this string strEnumValue, T enumDefaultValue)
        {
            T parsedEnumValue = enumDefaultValue;
            if (strEnumValue != null && !string.IsNullOrEmpty(strEnumValue) && Enum.IsDefined(typeof(T), strEnumValue))
            {
                parsedEnumValue = (T)Enum.Parse(typeof(T), strEnumValue);
            }

            return parsedEnumValue;
        }

        /// <summary>
        /// Returns the DescriptionAttribute text of the member equal to instance, or its ToString
        /// name when it has none. Every public static field is compared, so if two names share one
        /// underlying value both match, and the description read last wins.
        /// </summary>
        public static string GetDescription(this Enum instance)
        {
            string associatedAttributeValue = instance.ToString();

            FieldInfo[] fieldInfo = instance.GetType().GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.GetField);
            foreach (System.Reflection.FieldInfo item in fieldInfo)
            {
                // GetValue(null) reads the static enum field, and Equals compares boxed enum
                // values, so a member matches by value rather than by name.
                if (item.GetValue(null).Equals(instance))
                {
                    object[] attraray = item.GetCustomAttributes(true);
                    foreach (object attr in attraray)
                    {
                        if (attr is System.ComponentModel.DescriptionAttribute)
                        {
                            associatedAttributeValue = (attr as System.ComponentModel.DescriptionAttribute).Description;
                        }
                    }
                }
            }
            return associatedAttributeValue;
        }

        /// <summary>
        /// Returns the member name, except that a member named Null maps to a null string, so
        /// callers get null rather than the text Null.
        /// </summary>
        public static string GetValue(this Enum instance)
        {
            string associatedAttributeValue = instance.ToString();

            return associatedAttributeValue != "Null" ? associatedAttributeValue : null;
        }

        /// <summary>
        /// The member name is the fallback when no XmlValue attribute is present.
        /// </summary>
        public static string GetXmlValue(this Enum instance)
        {
            return GetXmlValue(instance, instance.ToString());
        }

        /// <summary>
        /// Runs the same scan as GetDescription but reads the XmlValue attribute. The chosen text,
        /// fallback included, passes through SecurityElement.Escape, which replaces &amp;, &lt;,
        /// &gt;, quote and apostrophe with XML entities, so a value A&amp;B comes back as
        /// A&amp;amp;B.
        /// </summary>
        public static string GetXmlValue(this Enum instance, string defaultValue)
        {
            string associatedAttributeValue = defaultValue;

            FieldInfo[] fieldInfo = instance.GetType().GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.GetField);
            foreach (System.Reflection.FieldInfo item in fieldInfo)
            {
                if (item.GetValue(null).Equals(instance))
                {
                    object[] attraray = item.GetCustomAttributes(true);
                    foreach (object attr in attraray)
                    {
                        if (attr is XmlValue)
                        {
                            associatedAttributeValue = (attr as XmlValue).Value;
                        }
                    }
                }
            }
            return SecurityElement.Escape(associatedAttributeValue);
        }

        /// <summary>
        /// Returns the XmlEnumAttribute name, falling back to the member name.
        /// </summary>
        public static string GetXmlEnumAttribute(this Enum instance)
        {
            return GetXmlEnumAttribute(instance, instance.ToString());
        }

        /// <summary>
        /// Mirrors GetXmlValue(Enum, string) but reads XmlEnumAttribute.Name, the name
        /// XmlSerializer writes for the member. The result is XML-escaped in the same way.
        /// </summary>
        public static string GetXmlEnumAttribute(this Enum instance, string defaultValue)
        {
            string associatedAttributeValue = defaultValue;

            FieldInfo[] fieldInfo = instance.GetType().GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.GetField);
            foreach (System.Reflection.FieldInfo item in fieldInfo)
            {
                if (item.GetValue(null).Equals(instance))
                {
                    object[] attraray = item.GetCustomAttributes(true);
                    foreach (object attr in attraray)
                    {
                        if (attr is System.Xml.Serialization.XmlEnumAttribute)
                        {
                            associatedAttributeValue = (attr as System.Xml.Serialization.XmlEnumAttribute).Name;
                        }
                    }
                }
            }
            return SecurityElement.Escape(associatedAttributeValue);
        }

        /// <summary>
        /// Reverse of GetXmlValue(Enum). When no XmlValue attribute matches, it returns default(T),
        /// which for an enum is the zero value.
        /// </summary>
        public static T GetXmlValue<T>(this string xmlData)
        {
            return GetXmlValue<T>(xmlData, default(T));
        }

        public static T GetXmlValue<T>(this string xmlData, T defaultValue)
        {
            T outValue;
            return TryGetXmlValue<T>(xmlData, out outValue) ? outValue : defaultValue;
        }

        /// <summary>
        /// Scans every public static field of T and returns the first whose XmlValue text equals
        /// xmlData under ordinal, case-sensitive string equality. On no match, outValue stays
        /// default(T) and false is returned. For an enum T the public static fields are exactly its
        /// members, so the cast yields a member.
        /// </summary>
        public static bool TryGetXmlValue<T>(this string xmlData, out T outValue)
        {
            outValue = default(T);

            FieldInfo[] fieldInfo = typeof(T).GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.GetField);
            foreach (System.Reflection.FieldInfo item in fieldInfo)
            {
                object valueT = item.GetValue(null);
                object[] attraray = item.GetCustomAttributes(true);
                foreach (object attr in attraray)
                {
                    if (attr is XmlValue && (attr as XmlValue).Value == xmlData)
                    {
                        outValue = (T)valueT;
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Returns default(T) when no member carries the given XmlEnumAttribute name.
        /// </summary>
        public static T GetXmlEnumAttribute<T>(this string xmlData)
        {
            return GetXmlEnumAttribute<T>(xmlData, default(T));
        }

        public static T GetXmlEnumAttribute<T>(this string xmlData, T defaultValue)
        {
            T outValue;
            return TryGetXmlEnumAttribute<T>(xmlData, out outValue) ? outValue : defaultValue;
        }

        /// <summary>
        /// Runs the same first-match search as TryGetXmlValue, but against XmlEnumAttribute.Name.
        /// It inverts GetXmlEnumAttribute(Enum) only for names that SecurityElement.Escape leaves
        /// unchanged.
        /// </summary>
        public static bool TryGetXmlEnumAttribute<T>(this string xmlData, out T outValue)
        {
            outValue = default(T);

            FieldInfo[] fieldInfo = typeof(T).GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.GetField);
            foreach (System.Reflection.FieldInfo item in fieldInfo)
            {
                object valueT = item.GetValue(null);
                object[] attraray = item.GetCustomAttributes(true);
                foreach (object attr in attraray)
                {
                    if (attr is System.Xml.Serialization.XmlEnumAttribute && (attr as System.Xml.Serialization.XmlEnumAttribute).Name == xmlData)
                    {
                        outValue = (T)valueT;
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Gives the same result as GetXmlEnumAttribute&lt;T&gt;(xmlData). The success flag and the
        /// two breaks stop both loops at the first matching field, and default(T) is returned when
        /// nothing matches.
        /// </summary>
        public static T GetXmlEnumAttributeValue<T>(this string xmlData)
        {
            T retObject = default(T);

            bool success = false;

            Type retType = typeof(T);

            FieldInfo[] fieldInfo = retType.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.GetField);
            foreach (System.Reflection.FieldInfo item in fieldInfo)
            {
                object valueT = item.GetValue(null);
                object[] attraray = item.GetCustomAttributes(true);
                foreach (object attr in attraray)
                {
                    if (attr is System.Xml.Serialization.XmlEnumAttribute && (attr as System.Xml.Serialization.XmlEnumAttribute).Name == xmlData)
                    {
                        retObject = (T)valueT;
                        success = true;
                        break;
                    }
                }

                if (success)
                    break;
            }

            return retObject;
        }

        #endregion enum parse extansionMethods

        /// <summary>
        /// Encodes the text as UTF-8 without a byte order mark into a new MemoryStream, which the
        /// caller owns. A null string throws ArgumentNullException from Encoding.GetBytes.
        /// </summary>
        public static Stream GetStream(this string data)
        {
            byte[] byteArray = Encoding.UTF8.GetBytes(data);
            MemoryStream memStream = new MemoryStream();
            memStream.Write(byteArray, 0, byteArray.Length);
            // After Write the position sits at the end, so without this rewind a reader would see
            // no data.
            memStream.Seek(0, SeekOrigin.Begin);
            return memStream;
        }

        /// <summary>
        /// Formats with a fresh NumberFormatInfo instead of the current culture, so the separator
        /// is always a dot and no group separators appear. 1234.50m becomes "1234.50", keeping the
        /// decimal's scale.
        /// </summary>
        public static string ToHL7String(this decimal decValue)
        {
            System.Globalization.NumberFormatInfo nfi = new System.Globalization.NumberFormatInfo();
            nfi.NumberDecimalSeparator = ".";  // decimalni separator v HL7 je "."
            return decValue.ToString(nfi);
        }

        /// <summary>
        /// Inverse of ToHL7String; a null input is parsed as "0", giving 0. NumberStyles.Float
        /// accepts surrounding whitespace, a leading sign, a dot and an exponent, but no thousands
        /// separators. So "1.5E2" gives 150, while "1,000", empty or malformed text throws
        /// FormatException.
        /// </summary>
        public static decimal ToDecimalFromHL7(this string stringValue)
        {
            System.Globalization.NumberFormatInfo nfi = new System.Globalization.NumberFormatInfo();
            nfi.NumberDecimalSeparator = ".";  // decimalni separator v HL7 je "."
            decimal decValue = Decimal.Parse(stringValue ?? "0", System.Globalization.NumberStyles.Float, nfi);
            return decValue;
        }

        /// <summary>
        /// Null and empty strings are returned unchanged rather than encoded. Otherwise the text is
        /// UTF-8 encoded before Base64, and any failure is thrown as SplosnaIzjema.
        /// </summary>
        public static string ToBase64String(this string plainText)
        {
            if (string.IsNullOrEmpty(plainText))
            {
                return plainText;
            }

            try
            {
                byte[] bytes = System.Text.Encoding.UTF8.GetBytes(plainText);
                return System.Convert.ToBase64String(bytes);
            }
            catch (Exception)
            {
                throw new SplosnaIzjema("Napaka pri pretvorbi v obliko Base64.");
            }
        }

        /// <summary>
        /// Null and empty input come back unchanged. Decoding goes through a StreamReader, which
        /// reads UTF-8 by default and also honours a leading byte order mark, so this reverses
        /// ToBase64String. Invalid Base64, which makes Convert.FromBase64String throw
        /// FormatException, surfaces as SplosnaIzjema.
        /// </summary>
        public static string FromBase64String(this string base64String)
        {
            if (string.IsNullOrEmpty(base64String))
            {
                return base64String;
            }

            try
            {
                byte[] bytes = System.Convert.FromBase64String(base64String);
                MemoryStream memStream = new MemoryStream(bytes);
                StreamReader reader = new StreamReader(memStream);
                string decodedString = reader.ReadToEnd();
                reader.Close();
                return decodedString;
            }
            catch (Exception)
            {
                throw new SplosnaIzjema("Napaka pri pretvorbi iz oblike Base64.");
            }
        }

        /// <summary>
        /// Converts the URL-safe Base64 alphabet with padding dropped back to standard Base64, then
        /// decodes through FromBase64String. '-' and '_' become '+' and '/', and padding is
        /// restored from the length mod 4: a 6-character input leaves remainder 2 and gets "==",
        /// and a 7-character one gets "=". Remainder 1 cannot come from any encoding and throws
        /// SplosnaIzjema. Empty input has remainder 0 and returns empty.
        /// </summary>
        public static string FromBase64UrlString(this string base64UrlString)
        {
            string base64UrlStringWithPadding = base64UrlString;

            base64UrlStringWithPadding = base64UrlStringWithPadding.Replace('-', '+');
            base64UrlStringWithPadding = base64UrlStringWithPadding.Replace('_', '/');

            switch (base64UrlStringWithPadding.Length % 4)
            {
                case 0:
                    break;
                case 2:
                    base64UrlStringWithPadding += "==";
                    break;
                case 3:
                    base64UrlStringWithPadding += "=";
                    break;
                default:
                    throw new SplosnaIzjema("Napaka pri pretvorbi iz oblike Base64Url.");
            }

            return base64UrlStringWithPadding.FromBase64String();
        }

        /// <summary>
        /// Treats unixTime as seconds since the Unix epoch and returns a DateTime of Kind Utc.
        /// 86400 gives exactly one day after the epoch, and negative values land before it. Values
        /// outside the DateTime range make AddSeconds throw ArgumentOutOfRangeException.
        /// </summary>
        public static DateTime FromUnixTimeSeconds(this long unixTime)
        {
            DateTime unixStart = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            return unixStart.AddSeconds(unixTime);
        }

        /// <summary>
        /// bool.ToString gives "True" or "False", and lower-casing yields the "true"/"false"
        /// spelling that xs:boolean uses.
        /// </summary>
        public static string ToXmlBool(this bool value)
        {
            return value.ToString().ToLower();
        }

        /// <summary>
        /// A null nullable maps to a null string; otherwise this behaves like the non-nullable
        /// overload.
        /// </summary>
        public static string ToXmlBool(this bool? value)
        {
            if (value == null)
            {
                return null;
            }
            else
            {
                return value.Value.ToString().ToLower();
            }
        }

        /// <summary>
        /// Three-way mapping: Opcija.Null gives null, Opcija.Da gives "true", and every other
        /// member gives "false".
        /// </summary>
        public static string ToXmlBool(this Opcija value)
        {
            if (value == Opcija.Null)
            {
                return null;
            }
            else
            {
                return (value == Opcija.Da).ToXmlBool();
            }
        }

        /// <summary>
        /// Retries by default; see the two-argument overload.
        /// </summary>
        public static void TryComputeSignature(this Microsoft.Xades.XadesSignedXml xml)
        {
            xml.TryComputeSignature(true);
        }

        /// <summary>
        /// Calls ComputeSignature, retrying on failure when computeSignatureRetry is true. Each
        /// failure is logged with its type, message, HRESULT in hex and Marshal.GetLastWin32Error.
        /// With retry on, up to five attempts are made, with sleeps of 200, 400, 600 and 800 ms
        /// between them, and the fifth failure is rethrown. With retry off the allowed count is 0,
        /// so the first failure rethrows at once. Success breaks out of the otherwise endless loop.
        /// </summary>
        public static void TryComputeSignature(this Microsoft.Xades.XadesSignedXml xml, bool computeSignatureRetry)
        {
            int numberOfTries = 1;
            int numberOfAllowedTries = computeSignatureRetry ? 5 : 0;

            do
            {
                try
                {
                    Log.Debug("TryComputeSignature()...poskus " + numberOfTries.ToString());
                    xml.ComputeSignature();
                    break;
                }
                catch (Exception ex)
                {
                    // unchecked reinterprets the signed HResult as uint, so it can be compared
                    // with the 0x8... constants, which exceed int.MaxValue.
                    uint exHResult = unchecked((uint)ex.HResult);
                    string err = "TryComputeSignature()...poskus " + numberOfTries.ToString() + ": " + ex.GetType().Name + " (" + ex.Message + ", 0x" + exHResult.ToString("X") + ") - OS: " + Marshal.GetLastWin32Error().ToString();
                    Log.Error(err);

                    // A user-cancel code ends the loop immediately, whatever attempts remain, so a
                    // cancelled operation is not repeated.
                    if (numberOfTries >= numberOfAllowedTries ||
                       exHResult == 0x8010006E || // The smart card operation was cancelled by the user.
                       exHResult == 0x800704C7)   // The operation was cancelled by the user.
                    {
                        // throw; rethrows the caught exception and keeps its original stack trace.
                        throw;
                    }
                    else
                    {
                        // Linear back-off: the delay grows by 200 ms with each failed attempt.
                        System.Threading.Thread.Sleep(numberOfTries * 200);
                    }
                }

                numberOfTries++;
            }
            while (true);
        }

        /// <summary>
        /// Retries by default, like the Xades overload.
        /// </summary>
        public static void TryComputeSignature(this System.Security.Cryptography.Xml.SignedXml xml)
        {
            xml.TryComputeSignature(true);
        }

        /// <summary>
        /// Repeats the Xades logic for the framework SignedXml type. With retry on it makes up to
        /// five attempts with growing delays. With retry off, or on a user-cancel HRESULT, it
        /// rethrows at the first failure.
        /// </summary>
        public static void TryComputeSignature(this System.Security.Cryptography.Xml.SignedXml xml, bool computeSignatureRetry)
        {
            int numberOfTries = 1;
            int numberOfAllowedTries = computeSignatureRetry ? 5 : 0;

            do
            {
                try
                {
                    Log.Debug("TryComputeSignature()...poskus " + numberOfTries.ToString());
                    xml.ComputeSignature();
                    break;
                }
                catch (Exception ex)
                {
                    uint exHResult = unchecked((uint)ex.HResult);
                    string err = "TryComputeSignature()...poskus " + numberOfTries.ToString() + ": " + ex.GetType().Name + " (" + ex.Message + ", 0x" + exHResult.ToString("X") + ") - OS: " + Marshal.GetLastWin32Error().ToString();
                    Log.Error(err);

                    if (numberOfTries >= numberOfAllowedTries ||
                       exHResult == 0x8010006E || // The smart card operation was cancelled by the user.
                       exHResult == 0x800704C7)   // The operation was cancelled by the user.
                    {
                        throw;
                    }
                    else
                    {
                        System.Threading.Thread.Sleep(numberOfTries * 200);
                    }
                }

                numberOfTries++;
            }
            while (true);
        }

        /// <summary>
        /// Flattens the exception chain, outermost first, into a list of strings. For each
        /// exception it adds the non-empty Message, then a SoapException's non-empty
        /// Detail.InnerText, then a SloadoIzjema's non-blank Detail. A null ex yields an empty
        /// list. An outer exception with message M wrapping a SoapException with message S and
        /// detail D gives [M, S, D].
        /// </summary>
        public static List<string> GetExceptionDetailsList(this Exception ex)
        {
            var retList = new List<string>();

            for (Exception curEx = ex; curEx != null; curEx = curEx.InnerException)
            {
                if (!string.IsNullOrEmpty(curEx.Message))
                {
                    retList.Add(curEx.Message);
                }

                if (curEx is SoapException && (curEx as SoapException).Detail != null && !string.IsNullOrEmpty((curEx as SoapException).Detail.InnerText))
                {
                    retList.Add((curEx as SoapException).Detail.InnerText);
                }

                if (curEx is SloadoIzjema && !string.IsNullOrWhiteSpace((curEx as SloadoIzjema).Detail))
                {
                    retList.Add((curEx as SloadoIzjema).Detail);
                }
            }

            return retList;
        }

        /// <summary>
        /// Logs at Error level to the class logger, with stack traces.
        /// </summary>
        public static void LogExceptionDetails(this Exception ex)
        {
            ex.LogExceptionDetails(Log, false);
        }

        /// <summary>
        /// Uses the class logger; isWarn chooses Warn over Error.
        /// </summary>
        public static void LogExceptionDetails(this Exception ex, bool isWarn)
        {
            ex.LogExceptionDetails(Log, isWarn);
        }

        /// <summary>
        /// Logs at Error level to the given logger, with stack traces.
        /// </summary>
        public static void LogExceptionDetails(this Exception ex, ILog log)
        {
            ex.LogExceptionDetails(log, false);
        }

        /// <summary>
        /// Stack traces are included by default.
        /// </summary>
        public static void LogExceptionDetails(this Exception ex, ILog log, bool isWarn)
        {
            ex.LogExceptionDetails(log, isWarn, true);
        }

        /// <summary>
        /// Writes one exception chain to log, at Warn when isWarn is true and at Error otherwise.
        /// The top exception takes one branch chosen by type in the order written, and the first
        /// matching test wins. Backend exceptions log Message or AllMessages, and SOAP exceptions
        /// add Detail.InnerText. SincpIzjema and SloadoIzjema prefix a non-blank StatusCode and add
        /// a non-blank Detail. Any other type logs Message plus HResult in lower-case hex. The
        /// optional stack trace and each inner exception follow.
        /// </summary>
        public static void LogExceptionDetails(this Exception ex, ILog log, bool isWarn, bool stackTrace)
        {
            // A null exception logs nothing.
            if (ex == null)
            {
                return;
            }

            if (ex is ENarocanjeIzjema || ex is EReceptiIzjema)
            {
                if (isWarn)
                {
                    log.Warn(ex.GetType().Name + " Backend fault message: " + ex.Message);
                }
                else
                {
                    log.Error(ex.GetType().Name + " Backend fault message: " + ex.Message);
                }
            }
            else if (ex is ENarocanjeV3Izjema)
            {
                if (isWarn)
                {
                    log.Warn(ex.GetType().Name + " Backend fault messages: " + (ex as ENarocanjeV3Izjema).AllMessages);
                }
                else
                {
                    log.Error(ex.GetType().Name + " Backend fault messages: " + (ex as ENarocanjeV3Izjema).AllMessages);
                }
            }
            else if (ex is SoapException)
            {
                if (isWarn)
                {
                    log.Warn("SOAP exception message: " + ex.Message);
                }
                else
                {
                    log.Error("SOAP exception message: " + ex.Message);
                }

                if ((ex as SoapException).Detail != null && !string.IsNullOrEmpty((ex as SoapException).Detail.InnerText))
                {
                    if (isWarn)
                    {
                        log.Warn("SOAP exception details: " + (ex as SoapException).Detail.InnerText);
                    }
                    else
                    {
                        log.Error("SOAP exception details: " + (ex as SoapException).Detail.InnerText);
                    }
                }
            }
            else if (ex is SincpIzjema)
            {
                // With StatusCode 404 and message M, the logged text becomes "(404) M"; a blank
                // code leaves M as it is.
                var exMsg = ex.Message;
                var exStatusCod = (ex as SincpIzjema).StatusCode;
                if (!string.IsNullOrWhiteSpace(exStatusCod))
                {
                    exMsg = "(" + exStatusCod + ") " + ex.Message;
                }

                if (isWarn)
                {
                    log.Warn(ex.GetType().Name + " exception message: " + exMsg);
                }
                else
                {
                    log.Error(ex.GetType().Name + " exception message: " + exMsg);
                }

                var exDetail = (ex as SincpIzjema).Detail;
                if (!string.IsNullOrWhiteSpace(exDetail))
                {
                    if (isWarn)
                    {
                        log.Warn(ex.GetType().Name + " exception detail: " + exDetail);
                    }
                    else
                    {
                        log.Error(ex.GetType().Name + " exception detail: " + exDetail);
                    }
                }
            }
            else if (ex is SloadoIzjema)
            {
                var exMsg = ex.Message;
                var exStatusCod = (ex as SloadoIzjema).StatusCode;
                if (!string.IsNullOrWhiteSpace(exStatusCod))
                {
                    exMsg = "(" + exStatusCod + ") " + ex.Message;
                }

                if (isWarn)
                {
                    log.Warn(ex.GetType().Name + " exception message: " + exMsg);
                }
                else
                {
                    log.Error(ex.GetType().Name + " exception message: " + exMsg);
                }

                var exDetail = (ex as SloadoIzjema).Detail;
                if (!string.IsNullOrWhiteSpace(exDetail))
                {
                    if (isWarn)
                    {
                        log.Warn(ex.GetType().Name + " exception detail: " + exDetail);
                    }
                    else
                    {
                        log.Error(ex.GetType().Name + " exception detail: " + exDetail);
                    }
                }
            }
            else if (ex is ZVemConnectIzjema)
            {
                if (isWarn)
                {
                    log.Warn(ex.GetType().Name + " zVEM Connect API warning details: " + (ex as ZVemConnectIzjema).AllMessages);
                }
                else
                {
                    log.Error(ex.GetType().Name + " zVEM Connect API error details: " + (ex as ZVemConnectIzjema).AllMessages);
                }
            }
            else
            {
                if (isWarn)
                {
                    // HResult.ToString("x") on a negative int prints its two's-complement hex, so
                    // -2146233088 is logged as 0x80131500.
                    log.Warn(ex.GetType().Name + " exception message: " + ex.Message + ", " + "0x" + ex.HResult.ToString("x"));
                }
                else
                {
                    log.Error(ex.GetType().Name + " exception message: " + ex.Message + ", " + "0x" + ex.HResult.ToString("x"));
                }
            }

            if (stackTrace)
            {
                if (isWarn)
                {
                    log.Warn(ex.GetType().Name + " exception stack trace: " + ex.StackTrace);
                }
                else
                {
                    log.Error(ex.GetType().Name + " exception stack trace: " + ex.StackTrace);
                }
            }

            // Walks every inner exception down to the innermost. Each line is prefixed with the
            // outer exception's type name, not the inner one's. Inner SOAP details and stack
            // traces follow the same isWarn and stackTrace settings, and inner exceptions of the
            // special types get no type-specific output beyond SOAP detail.
            for (Exception innerEx = ex.InnerException; innerEx != null; innerEx = innerEx.InnerException)
            {
                if (isWarn)
                {
                    log.Warn(ex.GetType().Name + " inner exception message: " + innerEx.Message + ", " + "0x" + innerEx.HResult.ToString("x"));
                }
                else
                {
                    log.Error(ex.GetType().Name + " inner exception message: " + innerEx.Message + ", " + "0x" + innerEx.HResult.ToString("x"));
                }

                if (innerEx is SoapException && (innerEx as SoapException).Detail != null && !string.IsNullOrEmpty((innerEx as SoapException).Detail.InnerText))
                {
                    if (isWarn)
                    {
                        log.Warn("Inner SOAP exception details: " + (innerEx as SoapException).Detail.InnerText);
                    }
                    else
                    {
                        log.Error("Inner SOAP exception details: " + (innerEx as SoapException).Detail.InnerText);
                    }
                }

                if (stackTrace)
                {
                    if (isWarn)
                    {
                        log.Warn("Inner exception stack trace: " + innerEx.StackTrace);
                    }
                    else
                    {
                        log.Error("Inner exception stack trace: " + innerEx.StackTrace);
                    }
                }
            }
        }

        /// <summary>
        /// Returns true only for a non-empty string made entirely of ASCII '0' to '9'. "0123"
        /// passes, while null, "", "-1", "1.5" and " 1" fail. Other Unicode digit characters are
        /// rejected, and there is no length limit, so a true result does not mean the value fits in
        /// an int.
        /// </summary>
        public static bool isDigits(this string input)
        {
            if (string.IsNullOrEmpty(input))
                return false;

            for (int i = 0; i < input.Length; i++)
            {
                if (input[i] < '0' || input[i] > '9')
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Two null arrays count as equal, and exactly one null does not. After the length check
        /// the comparison is set-based through Except with the default equality comparer, so order
        /// is ignored and repeats are not counted. {1,2} equals {2,1}, and {1,2,2} equals {1,1,2}.
        /// </summary>
        public static bool ItemsEqual<T>(this T[] arr1, T[] arr2)
        {
            if (arr1 == null && arr2 == null)
            {
                return true;
            }

            if (arr1 == null || arr2 == null)
            {
                return false;
            }

            if (arr1.Count() != arr2.Count())
            {
                return false;
            }

            return !arr1.Except(arr2).Any() && !arr2.Except(arr1).Any();
        }
        
        /// <summary>
        /// Appends path segments to the URI's path, keeping scheme, authority, query and fragment.
        /// A null uri throws ArgumentNullException, and null or empty paths return the same
        /// instance. Trailing slashes are trimmed from the existing path and leading slashes from
        /// each segment before joining with a single '/'. So path /api/ plus "v1" and "/items"
        /// becomes /api/v1/items, and trailing slashes on segments are kept.
        /// </summary>
        public static Uri Append(this Uri uri, params string[] paths)
        {
            if (uri == null)
            {
                throw new ArgumentNullException(nameof(uri));
            }

            if (paths == null || paths.Length == 0)
            {
                return uri;
            }

            var trimmedPath = uri.AbsolutePath.TrimEnd('/');

            var combinedPath = paths.Aggregate(trimmedPath, (current, path) => current + "/" + path.TrimStart('/'));

            // GetLeftPart(Authority) gives scheme, host and port. Query and Fragment already
            // include their '?' and '#', or are empty, so plain concatenation rebuilds the URI.
            return new Uri(uri.GetLeftPart(UriPartial.Authority) + combinedPath + uri.Query + uri.Fragment);
        }

        #region genericEnumParse extensionMethods

        /// <summary>
        /// The member name is the fallback when no TA attribute is present.
        /// </summary>
        public static string GetGenericEnumAttrValue<TA>(this Enum instance) where TA : ValueAttribute
        {
            return GetGenericEnumAttrValue<TA>(instance, instance.ToString());
        }

        /// <summary>
        /// Generic form of GetXmlValue(Enum, string), where TA selects which ValueAttribute subtype
        /// is read. The is test also accepts attributes of types derived from TA, and the result is
        /// XML-escaped with SecurityElement.Escape.
        /// </summary>
        public static string GetGenericEnumAttrValue<TA>(this Enum instance, string defaultValue) where TA : ValueAttribute
        {
            string associatedAttributeValue = defaultValue;

            FieldInfo[] fieldInfo = instance.GetType().GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.GetField);
            foreach (System.Reflection.FieldInfo item in fieldInfo)
            {
                if (item.GetValue(null).Equals(instance))
                {
                    object[] attraray = item.GetCustomAttributes(true);
                    foreach (object attr in attraray)
                    {
                        if (attr is TA)
                        {
                            associatedAttributeValue = (attr as TA).Value;
                        }
                    }
                }
            }
            return SecurityElement.Escape(associatedAttributeValue);
        }

        /// <summary>
        /// Falls back to the member name.
        /// </summary>
        public static string GetGenericEnumMultiValueAttrFirstValue<TA>(this Enum instance) where TA : MultiValueAttribute
        {
            return GetGenericEnumMultiValueAttrFirstValue<TA>(instance, instance.ToString());
        }

        /// <summary>
        /// Takes FirstValue from a TA attribute on the member, skipping attributes whose HasValues
        /// is false, so an empty attribute cannot replace the fallback. The result is XML-escaped.
        /// </summary>
        public static string GetGenericEnumMultiValueAttrFirstValue<TA>(this Enum instance, string defaultValue) where TA : MultiValueAttribute
        {
            string associatedAttributeValue = defaultValue;

            FieldInfo[] fieldInfo = instance.GetType().GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.GetField);
            foreach (System.Reflection.FieldInfo item in fieldInfo)
            {
                if (item.GetValue(null).Equals(instance))
                {
                    object[] attraray = item.GetCustomAttributes(true);
                    foreach (object attr in attraray)
                    {
                        if (attr is TA && (attr as TA).HasValues)
                        {
                            associatedAttributeValue = (attr as TA).FirstValue;
                        }
                    }
                }
            }
            return SecurityElement.Escape(associatedAttributeValue);
        }

        /// <summary>
        /// Returns default(T) when no member's TA value matches.
        /// </summary>
        public static T GetGenericEnumAttrFromStringValue<T, TA>(this string stringValue) where T : Enum where TA : ValueAttribute
        {
            return GetGenericEnumAttrFromStringValue<T, TA>(stringValue, default(T));
        }

        public static T GetGenericEnumAttrFromStringValue<T, TA>(this string stringValue, T defaultValue) where T : Enum where TA : ValueAttribute
        {
            T outValue;
            return TryGetGenericEnumAttrFromStringValue<T, TA>(stringValue, out outValue) ? outValue : defaultValue;
        }

        /// <summary>
        /// Reverse of GetGenericEnumAttrValue: returns the first member whose TA attribute Value
        /// equals stringValue by ordinal, case-sensitive comparison. Escaping is not undone, so
        /// text from the forward method matches only when escaping left it unchanged.
        /// </summary>
        public static bool TryGetGenericEnumAttrFromStringValue<T, TA>(this string stringValue, out T outValue) where T : Enum where TA : ValueAttribute
        {
            outValue = default(T);

            FieldInfo[] fieldInfo = typeof(T).GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.GetField);
            foreach (System.Reflection.FieldInfo item in fieldInfo)
            {
                object valueT = item.GetValue(null);
                object[] attraray = item.GetCustomAttributes(true);
                foreach (object attr in attraray)
                {
                    if (attr is TA && (attr as TA).Value == stringValue)
                    {
                        outValue = (T)valueT;
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Case-sensitive description lookup with a fallback value.
        /// </summary>
        public static T GetEnumFromDescription<T>(this string description, T defaultValue) where T : Enum
        {
            return GetEnumFromDescription<T>(description, defaultValue, false);
        }

        /// <summary>
        /// Returns defaultValue when no DescriptionAttribute text matches.
        /// </summary>
        public static T GetEnumFromDescription<T>(this string description, T defaultValue, bool ignoreCase) where T : Enum
        {
            T outValue;
            return TryGetEnumFromDescription<T>(description, out outValue, ignoreCase) ? outValue : defaultValue;
        }

        /// <summary>
        /// Case-sensitive form of the lookup below.
        /// </summary>
        public static bool TryGetEnumFromDescription<T>(this string description, out T outValue) where T : Enum
        {
            return TryGetEnumFromDescription<T>(description, out outValue, false);
        }

        /// <summary>
        /// Inverse of GetDescription: compares each member's DescriptionAttribute text with
        /// description, ordinally and optionally ignoring case. Members without a description are
        /// skipped, and the first match ends the search. With ignoreCase true, input "yes" returns
        /// the member described as "Yes".
        /// </summary>
        public static bool TryGetEnumFromDescription<T>(this string description, out T outValue, bool ignoreCase) where T : Enum
        {
            outValue = default(T);

            FieldInfo[] fieldInfo = typeof(T).GetFields(BindingFlags.Static | BindingFlags.Public);
            foreach (System.Reflection.FieldInfo fi in fieldInfo)
            {
                var attrs = Attribute.GetCustomAttribute(fi, typeof(System.ComponentModel.DescriptionAttribute)) as System.ComponentModel.DescriptionAttribute;
                if (attrs != null)
                {
                    if (string.Compare(attrs.Description, description, ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal) == 0)
                    {
                        // The field name is checked with Enum.IsDefined before Enum.Parse turns it
                        // back into a T.
                        if (!string.IsNullOrEmpty(fi.Name) && Enum.IsDefined(typeof(T), fi.Name))
                        {
                            outValue = (T)Enum.Parse(typeof(T), fi.Name);
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Uses ordinal comparison, and returns default(T) when nothing matches.
        /// </summary>
        public static T GetGenericEnumMultiValueAttrFromStringValue<T, TA>(this string stringValue) where T : struct, Enum where TA : Attribute, IMultiValueAttribute
        {
            return GetGenericEnumMultiValueAttrFromStringValue<T, TA>(stringValue, default(T));
        }

        /// <summary>
        /// Neither Get overload passes a comparer, so matching through them is always ordinal.
        /// </summary>
        public static T GetGenericEnumMultiValueAttrFromStringValue<T, TA>(this string stringValue, T defaultValue) where T : struct, Enum where TA : Attribute, IMultiValueAttribute
        {
            T outValue;
            return TryGetGenericEnumMultiValueAttrFromStringValue<T, TA>(stringValue, out outValue) ? outValue : defaultValue;
        }

        /// <summary>
        /// Each member may carry lists of accepted strings, and it matches when any entry of any TA
        /// attribute on it equals stringValue under comparer. The comparer defaults to
        /// StringComparer.Ordinal; passing StringComparer.OrdinalIgnoreCase makes "abc" match a
        /// member listing "ABC". Attributes are read without inheritance, and the first matching
        /// member wins.
        /// </summary>
        public static bool TryGetGenericEnumMultiValueAttrFromStringValue<T, TA>(this string stringValue, out T outValue, StringComparer comparer = null) where T : struct, Enum where TA : Attribute, IMultiValueAttribute
        {
            outValue = default(T);

            if (comparer == null)
                comparer = StringComparer.Ordinal;

            FieldInfo[] fieldInfo = typeof(T).GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.GetField);
            foreach (FieldInfo item in fieldInfo)
            {
                // The struct, Enum constraint lets the boxed field value be cast straight to T.
                T valueT = (T)item.GetValue(null);
                object[] attributes = item.GetCustomAttributes(typeof(TA), false);
                if (attributes == null || attributes.Length == 0)
                    continue;

                foreach (object attr in attributes)
                {
                    TA att = attr as TA;
                    // Attributes with no values are skipped before Values is read.
                    if (!att.HasValues)
                        continue;

                    var values = att.Values;
                    for (int i = 0; i < values.Count; i++)
                    {
                        var xmlValue = values[i];
                        if (comparer.Equals(xmlValue, stringValue))
                        {
                            outValue = valueT;
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        #endregion
    }
}
