/*
 * Contract exposing a single settable DateTime value named Vrednost.
 */
using System;

namespace Bravinex.eHealthPlatform.IK.Model.EHealthBase
{
    /// <summary>
    /// Nullable DateTime.
    /// </summary>
    public interface INullableDateTime
    {
        DateTime Vrednost { get; set; }
    }
}
