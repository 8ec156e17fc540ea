namespace TALRITIX.eHealth.IK.Helpers
{
    /// <summary>
    /// Definira pomozne funkcije, ki delajo na vrednostih tipa enum.
    /// </summary>
    internal static class EnumHelper
    {
        /// <summary>
        /// Pretvori niz v vrednost tipa "enum"
        /// </summary>
        /// <typeparam name="TEnum">Tip "enum"</typeparam>
        /// <param name="strEnumValue">Niz, ki se pretvori v vrednost tipa "enum"</param>
        /// <param name="defaultValue">Vrednost, ki se vrne, ce niza ni mogoce pretvoriti</param>
        /// <returns>Pretvorjena vrednost ali privzeta vrednost</returns>
        public static TEnum ToEnum<TEnum>(this string strEnumValue, TEnum defaultValue)
        {
            // IsDefined compares exact, case-sensitive member names, so null, empty, numeric or
            // differently cased strings all return defaultValue instead of parsing.
            if ((!string.IsNullOrEmpty(strEnumValue)) && (System.Enum.IsDefined(typeof(TEnum), strEnumValue)))
            {
                return (TEnum)System.Enum.Parse(typeof(TEnum), strEnumValue);
            }
            return defaultValue;
        }
    }
}
