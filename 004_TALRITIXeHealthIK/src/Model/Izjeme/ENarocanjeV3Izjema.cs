/*
 * Exception for failed COS calls that keeps a list of coded error entries next to the message. The
 * constructors replace a blank message and an empty or null error list with defaults, so Message
 * is never blank and Errors never empty. AllMessages joins the message and the entries into one
 * text.
 */
using System;
using System.Linq;

namespace TALRITIX.eHealth.IK.Model.Izjeme
{
    public class ENarocanjeV3Izjema : Exception
    {
        public ENarocanjeV3Error[] Errors { get; private set; } 
        public bool IsWarning { get; private set; }
        public bool IsPartial { get; private set; }
        /// <summary>
        /// Builds the message followed by one line per error as "Code - Desc", and a null Code
        /// prints as empty. For example, message "X" with one error {5, "D"} gives "X\n5 - D".
        /// </summary>
        public string AllMessages
        {
            get
            {
                string merrors = Message;

                string errors = null;
                if (Errors != null && Errors.Length > 0)
                {
                    errors = String.Join("\n", Errors.Select(e => String.Format("{0} - {1}", e.Code, e.Desc)));                    
                }

                if (!String.IsNullOrWhiteSpace(errors))
                {
                    merrors = merrors + "\n" + errors;
                }

                return merrors;
            }
        }
        public ENarocanjeV3Izjema(string exception, ENarocanjeV3Error[] errorArray)
            : base(GetDefaultException(exception))
        {
            this.HResult = -2147467261;

            Errors = GetDefaultErrors(errorArray);
            this.IsWarning = false;
            this.IsPartial = false;
        }

        /// <summary>
        /// Chains to the two-argument constructor, so the message and error defaults still apply,
        /// then records whether the failure was partial. IsWarning stays false in every
        /// constructor.
        /// </summary>
        public ENarocanjeV3Izjema(string exception, ENarocanjeV3Error[] errorArray, bool isPartial)
            : this(exception, errorArray)
        {
            this.HResult = -2147467261;

            this.IsWarning = false;
            this.IsPartial = isPartial;
        }

        private static string GetDefaultException(string exception)
        {
            if (string.IsNullOrWhiteSpace(exception))
            {
                return "Neznana COS napaka!";
            }
            return exception;
        }

        private static ENarocanjeV3Error[] GetDefaultErrors(ENarocanjeV3Error[] errorArray)
        {
            if (errorArray == null || errorArray.Length < 1)
            {
                // The single default entry has no Code or IdTermina and reuses the default message
                // as its Desc, so AllMessages then ends with " - Neznana COS napaka!".
                return new ENarocanjeV3Error[] { new ENarocanjeV3Error() { 
                    Code = null, 
                    Desc = GetDefaultException(null),
                    IdTermina = null,
                }};
            }
            return errorArray;
        }


        
        public class ENarocanjeV3Error
        {
            public int? Code { get; set; }
            public string Desc { get; set; }
            public string IdTermina { get; set; }
        }
    }
}
