/*
 * Builds wrapper instances in three bind setups: no bind credentials, an explicit bind account, or
 * an anonymous bind carrying a null username and password.
 */
using System;
using System.Runtime.InteropServices;

namespace ADUtilsWrapper
{
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("69BB829F-0B4B-46F3-897F-39743EB65DCC")]
    public class ADUtilsWrapperFactory : IADUtilsWrapperFactory
    {
        public I_ADUtilsWrapper CreateInstance()
        {
            return new C_ADUtilsWrapper();
        }

        public I_ADUtilsWrapper CreateBindInstance(String bindUsername, String bindPassword)
        {
            return new C_ADUtilsWrapper(bindUsername, bindPassword, false);
        }

        /// <summary>
        /// Unlike CreateInstance, this creates a credentials object, so domain checks take the
        /// explicit anonymous bind path instead of the default-credential one.
        /// </summary>
        public I_ADUtilsWrapper CreateAnonymousNullBindInstance()
        {
            return new C_ADUtilsWrapper(null, null, true);
        }
    }
}
