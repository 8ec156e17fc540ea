using System;
using System.Runtime.InteropServices;

namespace ADUtilsWrapper
{
    /// <summary>
    /// Tovarna objekta klase ADUtilsWrapper, preko tovarne je potrebno instancirati objekt.
    /// </summary>
    [Guid("0DBC4BB7-4B12-4B2B-A0C7-0356146A9387")]
    public interface IADUtilsWrapperFactory
    {
        /// <summary>
        /// Metoda tovarna za instanciranje objekta klase ADUtilsWrapper.
        /// </summary>
        I_ADUtilsWrapper CreateInstance();

        /// <summary>
        /// Metoda tovarna za instanciranje objekta klase ADUtilsWrapper.
        /// 
        /// Koristi se Simple Bind (kod AD autentikacije) binding za LDAP pristup trazenom AD-u.
        /// </summary>
        /// <param name="bindUsername">Korisnicko ime za Simple Bind</param>
        /// <param name="bindPassword">Lozinka za Simple Bind</param>
        I_ADUtilsWrapper CreateBindInstance(String bindUsername, String bindPassword);

        /// <summary>
        /// Metoda tovarna za instanciranje objekta klase ADUtilsWrapper, s null poljem bindUsername i null poljem bindPassword.
        /// </summary>
        I_ADUtilsWrapper CreateAnonymousNullBindInstance();
    }
}
