/*
 * Declares a COM-imported property whose Value, its default member, is read and written through
 * dispatch ID zero and marshalled as a variant.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Resources;
using System.Runtime.InteropServices;

namespace EnvDTE
{
    [ComImport, Guid("7B988E06-2581-485E-9322-04881E0600D0"), TypeIdentifier]
    [DefaultMember("Value")]
    public interface Property
    {
        object Value
        {
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [DispId(0)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
    }
}
