using System;
using System.Runtime.InteropServices;

namespace Bravinex.eHealthPlatform.IK.Model.EHealthBase
{
    /// <summary>
    /// Razred predstavlja polje klasičnega DateTime, ki ima še lastnost,
    /// da je lahko null ali pa ima vrednost
    /// </summary>
    ///
    [Serializable]
    [ClassInterface( ClassInterfaceType.None )]
    [Guid( "92B650FE-D39D-40EB-BCD4-1A6B2EE9C1DD" )]
    public class NullableDateTime : INullableDateTime
    {
        public DateTime Vrednost { get; set; }

        /// <summary>
        /// Prints day.month.year with a 24-hour clock. For example, 5 March 2021 at 14:07:09 gives
        /// "Vrednost: 05.03.2021 14:07:09".
        /// </summary>
        public override string ToString()
        {
            const string format = "Vrednost: {0}";

            return
                string.Format( format,
                               Vrednost == null
                                   ? "nezapolnjeno"
                                   : Vrednost.ToString( "dd.MM.yyyy HH:mm:ss" ) );
        }
    }
}
